/*
 * Represents one part row of the import file and builds it from that row's values, split into a
 * list. FromFile reads fixed positions through a running index: project sequence, phase, quantity,
 * size, assembly, component and length, then five notch columns, then any number of five-column
 * hole groups. Each field is parsed in its own try block, so the ArgumentException names the field
 * that failed and keeps the original exception as its inner one. Holes and Notch are built by
 * Hole.FromFile and Notch.FromFile.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Ralnenex.Import.File
{
    [DebuggerDisplay("Project={this.ProjectSequence}, Phase={this.PhaseName}, Assembly={this.AssemblyName}, Component={this.ComponentName}, Quantity={this.Quantity}, Length={this.Length}, Holes={this.Holes.Count}")]
    class Part
    {
        private string projectSequence;
        private string phaseName;
        private string assemblyName;
        private string componentName;
        private int quantity;
        private Profile profile;
        private double length;
        private List<Hole> holeList;
        private Notch notch;

        ///<summary>
        /// The Job ref
        /// </summary>
        public string ProjectSequence { get => projectSequence; set => projectSequence = value; }

        ///<summary>
        /// Attribute to figure out when to do a phase change
        /// </summary>
        public string PhaseName { get => phaseName; set => phaseName = value; }

        ///<summary>
        /// To figure out when to do a plant change
        /// </summary>
        public string AssemblyName { get => assemblyName; set => assemblyName = value; }

        /// <summary>
        /// Name of the component
        /// </summary>
        public string ComponentName { get => componentName; set => componentName = value; }

        /// <summary>
        /// number of parts
        /// </summary>
        public int Quantity { get => quantity; set => quantity = value; }

        /// <summary>
        /// corresponds to the Size property
        /// </summary>
        public Profile Profile { get => profile; set => profile = value; }

        /// <summary>
        /// The length of the stud
        /// </summary>
        public double Length { get => length; set => length = value; }


        /// <summary>
        /// Holes.
        /// </summary>
        public List<Hole> Holes { get => holeList; set => holeList = value; }


        /// <summary>
        /// Null when the row has no notch, as returned by Notch.FromFile.
        /// </summary>
        public Notch Notch { get => notch; set => notch = value; }

        public Part()
        {
            // The list is created here, so FromFile and callers can add holes without a null
            // check.
            holeList = new List<Hole>();
        }

        public Hole[] GetHoles()
        {
            // Returns a new array copied from the list, so changes to the array do not alter
            // Holes.
            return this.holeList.ToArray();
        }

        public static Part FromFile(List<string> partRowValues)
        {
            var result = new Part();

            int index = 0;

            try
            {
                result.ProjectSequence = partRowValues[index++];
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Field ProjectSequence Invalid bad index setting or bad field value", ex);
            }

            try
            {
                result.PhaseName = partRowValues[index++];
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Field PhaseName Invalid bad index setting or bad field value", ex);
            }

            try
            {
                // Parsed with int.Parse, so a blank or non-numeric third column fails here.
                result.Quantity = int.Parse(partRowValues[index++]);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Field Qty Invalid bad index setting or bad field value", ex);
            }
            try
            {
                // The fourth column is the size text, which is handed whole to the Profile
                // constructor.
                result.Profile = new Profile(partRowValues[index++]);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Field Size Invalid bad index setting or bad field value", ex);
            }

            try
            {
                result.AssemblyName = partRowValues[index++];
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Field PhaseName Invalid bad index setting or bad field value", ex);
            }

            try
            {
                result.ComponentName = partRowValues[index++];
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Field ComponentName Invalid bad index setting or bad field value", ex);
            }

            try
            {
                // Length goes through CleanMeasure before conversion, as the other measures do, so
                // hyphens become spaces.
                result.Length = ConversionFunctions.GetPiedPouce(FileHelper.CleanMeasure(partRowValues[index++]));
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Field Length Invalid bad index setting or bad field value", ex);
            }

            string notch1, notch2, notch, notchSide1, notchSide2;
            try
            {
                // The row stores notch1, notchSide1, notch2, notchSide2 and then the web value,
                // which differs from the parameter order of Notch.FromFile, so the call below
                // rearranges the locals.
                notch1 = partRowValues[index++];
                notchSide1 = partRowValues[index++];
                notch2 = partRowValues[index++];
                notchSide2 = partRowValues[index++];
                notch = partRowValues[index++];

                result.Notch = Notch.FromFile(notch1, notch2, notch, notchSide1, notchSide2);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Field Notch Invalid bad index setting or bad field value", ex);
            }

            //Holes
            for (int i = index; i < partRowValues.Count; /* i is incremented later on*/)
            {
                // Hole groups start right after the notch columns, at position 12, and each takes
                // five values. With 22 values the groups sit at 12–16 and 17–21. A short final
                // group throws an index error, which is wrapped here.
                try
                {
                    var yGageLine = partRowValues[i++];

                    // The i++ above has already passed the gage line, so adding 4 skips the rest
                    // of a group whose gage line is blank, and that empty hole slot adds nothing.
                    if (!string.IsNullOrWhiteSpace(yGageLine))
                        result.Holes.Add(Hole.FromFile(
                            yGageLine, //YGageLine
                            partRowValues[i++], //Hole Type,
                            partRowValues[i++], //Hole Size
                            partRowValues[i++], //Hole Side
                            partRowValues[i++]  //Hole location
                            ));
                    else
                        i += 4;
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("Field Hole Invalid - Bad index setting or bad field value", ex);
                }
            }

            return result;
        }

    }
}
