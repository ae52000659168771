using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class CopyDialogTests
    {
        // A selection whose selected element (the assembly slot) has the given level.
        private static ContractElementDef Selected(Level elementLevel)
        {
            var empty = new ContractElement();
            return new ContractElementDef(empty, empty, empty, new ContractElement(elementLevel, 5, ProjectGuid.Null, "A5"), empty, Level.Assembly, TopLevel.None);
        }

        [Fact]
        public void The_contract_copy_dialog_refuses_an_empty_a_mixed_or_a_levelless_source()
        {
            var dest = new ContractElement(Level.Project, 2);
            Exception Refusal(params ContractElementDef[] sources)
            {
                var collection = new ContractElementDefCollection();
                collection.AddRange(sources);
                return Assert.Throws<Exception>(() => new FrmContractCopie(collection, dest));
            }

            Assert.Contains("must contain elements", Refusal().Message);
            Assert.Contains("different from level", Refusal(Selected(Level.Assembly), Selected(Level.Part)).Message);
            Assert.Contains("none or undefine", Refusal(Selected(Level.None)).Message);
            Assert.Contains("none or undefine", Refusal(Selected(Level.Undefine)).Message);
        }

        [Fact]
        public void The_assembly_drawing_and_part_copy_dialogs_stop_at_the_hidden_lock_text_of_their_inputs()
        {
            // Their designer parts set the lock state of 038's SpIntegerInput, whose handler reads its text through 038's cp.eab,
            // which hands the id on to the linked ResourceStrings: the hidden resources did not come (the first lookup fails in its table's type initializer).
            foreach (var open in new Func<object>[] { () => new FrmAssemblyCopie(false), () => new FrmDrawingCopie(false), () => new FrmPartCopie() })
                Assert.Contains("SpIntegerInput_LockUpdateChanged", Assert.ThrowsAny<Exception>(() => open()).StackTrace);
        }
    }
}
