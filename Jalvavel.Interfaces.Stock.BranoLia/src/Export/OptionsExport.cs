/*
 * Serializable export options holding the chosen link id and a feedback id that stays -1 until the
 * manager fills it.
 */
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Stock.BranoLia.Export
{
    [Serializable]
    public class OptionsExport : LinkOptions
    {
        private int idImport;
        public int IdImport { get => idImport; set => idImport = value; }
        public int FeedBackFbkCslId { get => feedBackFbkCslId; set => feedBackFbkCslId = value; }
        int feedBackFbkCslId = -1;
    }
}
