/*
 * Holds no settings beyond LinkOptions; Export serializes, deserializes and passes it to its
 * options form.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ValvoNia.Base.Tools;
using Jalvavel.Processes;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Job.SollaVio.ExpB
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        public ExportOptions()
        {
        }
    }
}
