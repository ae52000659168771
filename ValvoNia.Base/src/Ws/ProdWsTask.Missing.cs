using System;

namespace ValvoNia.Base.Ws
{
    // The production tasks of a workstation step, by their TAS_ID in the database's task table. 011's handling export compares
    // each step's TAS_ID with them; the task ids did not come with the commit (no part, schema or script holds them), so each throws.
    public static class ProdWsTask
    {
        public static int Virure => throw new NotSupportedException("ProdWsTask.Virure: its value did not come with the commit");

        public static int Loading => throw new NotSupportedException("ProdWsTask.Loading: its value did not come with the commit");

        public static int Push => throw new NotSupportedException("ProdWsTask.Push: its value did not come with the commit");

        public static int Picking => throw new NotSupportedException("ProdWsTask.Picking: its value did not come with the commit");

        public static int Treatmnet => throw new NotSupportedException("ProdWsTask.Treatmnet: its value did not come with the commit");
    }
}
