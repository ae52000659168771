global using System;
global using System.IO;
global using System.Collections.Generic;
global using System.Linq;
global using System.Threading;
global using System.Threading.Tasks;
global using ValvoNia.Base;
global using NormeLin.Plm;
