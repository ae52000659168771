/*
 * Compiles C# source strings in memory as a library and runs one static method from the result,
 * collecting output through the inherited message and error lists. The constructor fixes the
 * compiler settings and references. Prepare reads the namespace from the first source string,
 * compiles, and keeps the results. Run then looks up namespace.className, finds methodName and
 * invokes it with the messages and errors lists as its two arguments.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using Microsoft.CSharp;
using System.Reflection;

namespace Jalvavel.ActionScript
{
    internal class CSActionScript : BaseActionScript
    {
        private CSharpCodeProvider codeProvider;
        private CompilerParameters parameters;
        private CompilerResults results;
        private string nameSpace;
        private string className;
        private string methodName;
        internal CSActionScript(int id, string title, List<string> cs, string[] references, string className, string methodName, string[] autoParams) : base(id, title)
        {
        
            this.sourceCode = cs;
            this.parameters = new CompilerParameters();
            // A null references array leaves the referenced assemblies empty instead of failing.
            if (!(references == null))
            {
                this.parameters.ReferencedAssemblies.AddRange(references);
            }
            this.parameters.CompilerOptions = "/t:library";
            this.parameters.GenerateInMemory = true;
            this.parameters.GenerateExecutable = false;
            this.parameters.TreatWarningsAsErrors = false;
            this.className = className;
            this.methodName = methodName;
            this.codeProvider = new CSharpCodeProvider();
            this.autoParams = autoParams;
        }
        /// <summary>
        /// The defaults expect a class named Script with a method RunScript, reference only
        /// System.dll and use no automatic parameters.
        /// </summary>
        internal CSActionScript(int id, string title, List<string> cs) : this(id, title, cs,new []{"System.dll"},"Script","RunScript",new string[] {})
        {
        }
        internal override bool Prepare()
        {
            // Only the first source string is searched, and only its first line containing the
            // text namespace; the word after the keyword becomes the namespace, e.g. namespace
            // Tools.Scripts gives Tools.Scripts.
            if (sourceCode.Count > 0)
            {
                string[] lines = sourceCode[0].Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                string namespaceLine = lines.Where((l) => l.Contains("namespace")).FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(namespaceLine))
                {
                    List<string> parts = namespaceLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    int namespaceIndex = parts.IndexOf("namespace");
                    if (namespaceIndex >= 0 && parts.Count > namespaceIndex + 1)
                    {
                        this.nameSpace = parts[namespaceIndex + 1];
                    }
                }
            }
            // Without a namespace Run cannot build the type name, so compilation is skipped and
            // the error list is replaced rather than appended to.
            if (this.nameSpace == null)
            {
                this.errors = new List<string>() { $"Namespace not found" };
                return false;
            }
            this.results = this.codeProvider.CompileAssemblyFromSource(this.parameters, this.sourceCode.ToArray());
            if (this.results.Errors.HasErrors)
            {
                // Compiler diagnostics replace any earlier errors, each written as Line, the line
                // number, a colon and the error text.
                this.errors = this.results.Errors.Cast<CompilerError>().Select((cce) => $"Line {cce.Line}: {cce.ErrorText}").ToList();
                return false;
            }
            return true;
        }

        internal override void Run()
        {
            // Run is silent unless Prepare compiled without errors; in that case nothing is added
            // to either list.
            if (this.results != null)
            {
                if (!this.results.Errors.HasErrors)
                {
                    Module module = this.results.CompiledAssembly.GetModules()[0];
                    Type typeInstance = null;
                    MethodInfo mi = null;
                    if (module != null)
                    {
                        typeInstance = module.GetType($"{this.nameSpace}.{this.className}");
                    }
                    else
                    {
                        this.errors.Add($"Unable to find module in the code. Possibly due to compilation error(s).");
                    }
                    if (typeInstance != null)
                    {
                        mi = typeInstance.GetMethod(methodName);
                    }
                    else
                    {
                        errors.Add($"Unable to find class inside the code. Possibly due to compilation error(s).");
                    }
                    if (mi != null)
                    {
                        try
                        {
                            // The null target means the method must be static, and it must accept
                            // the two lists in this order so the script can append its own output
                            // and errors.
                            mi.Invoke(null, new object[] { this.messages, this.errors });
                        }
                        catch (Exception ex)
                        {
                            this.errors.Add("Error during the execution of the code.");
                            // Reflection wraps exceptions thrown by the invoked method, so the
                            // inner chain is walked to record every message down to the root
                            // cause.
                            do
                            {
                              this.errors.Add(ex.Message);
                              ex = ex.InnerException;
                            }
                            while (ex != null);
                        }
                    }
                    else
                    {
                        this.errors.Add("Method could not be located.");
                    }
                }
            }
        }
    }
}
