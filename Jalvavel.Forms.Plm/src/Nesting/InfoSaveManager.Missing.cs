// The nesting running-information save (InfoSaveManager with its getters and their shared calculator), in no part, written from its one caller (UpdateStockNesting).
using System;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>The one running-information saver the stock update asks for (GetInstance).</summary>
    internal class InfoSaveManager
    {
        private static readonly InfoSaveManager instance = new InfoSaveManager();

        /// <summary>The time stamp the saved information carries (the calculator's Now).</summary>
        internal DateTime savingInfo;

        private NestingInfoGetter[] infoGetters = new NestingInfoGetter[0];

        internal static InfoSaveManager GetInstance()
        {
            return instance;
        }

        internal void SetInfoGetters(NestingInfoGetter[] getters)
        {
            this.infoGetters = getters;
        }

        internal void SaveRunningInfo(NestingInfoGetter getter, MultiThreading invoker)
        {
            throw new NotImplementedException("InfoSaveManager.SaveRunningInfo: no piece shows what running information is saved, nor where");
        }
    }

    /// <summary>One kind of running information of a nesting, read through the shared calculator.</summary>
    internal abstract class NestingInfoGetter
    {
        protected NestingInfoGetter(NestDorrevikRefsLastColsDefaultValueCalculator calculator)
        {
            this.Calculator = calculator;
        }

        internal NestDorrevikRefsLastColsDefaultValueCalculator Calculator { get; }
    }

    internal class NestingOptimCalculReason_INFO_Getter : NestingInfoGetter
    {
        internal NestingOptimCalculReason_INFO_Getter(NestDorrevikRefsLastColsDefaultValueCalculator calculator) : base(calculator) { }
    }

    internal class NestingBarSerie_INFO_Getter : NestingInfoGetter
    {
        internal NestingBarSerie_INFO_Getter(NestDorrevikRefsLastColsDefaultValueCalculator calculator) : base(calculator) { }
    }

    internal class NestingBarLocation_INFO_Getter : NestingInfoGetter
    {
        internal NestingBarLocation_INFO_Getter(NestDorrevikRefsLastColsDefaultValueCalculator calculator) : base(calculator) { }
    }

    /// <summary>The nesting id and one time stamp that the three getters share.</summary>
    internal class NestDorrevikRefsLastColsDefaultValueCalculator
    {
        internal bool IsWaterjet { get; set; }

        internal int NestingId { get; set; }

        internal DateTime Now { get; } = DateTime.Now;
    }
}
