/*
 * Holds one header line made of a key and a value: Scanf reads "key:value" or "key=value", and
 * Printf writes "key:value" followed by CR LF. Two instances are equal when their keys match,
 * whatever their values. The operators, both Equals overloads and the hash all follow that rule.
 */
using System;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamHead : CamBase, IEquatable<CamHead>
    {
        String m_cle;
        String m_val;

        #region accesseur
        public String Cle { get => m_cle; set => m_cle = value; }
        public String Val { get => m_val; set => m_val = value; }
        #endregion

        #region constructeur
        public CamHead()
        {
            m_cle = "";
            m_val = "";
        }

        /// <summary>
        /// Copies the two string references from src; a null src throws NullReferenceException.
        /// </summary>
        public CamHead(CamHead src)
        {
            m_cle = src.Cle;
            m_val = src.Val;
        }

        /// <summary>
        /// If the buffer holds neither ':' nor '=', Scanf returns early and both fields stay null,
        /// unlike the parameterless constructor, which sets them to empty strings.
        /// </summary>
        public CamHead(String buffer)
        {
            Scanf(buffer);
        }

        public CamHead(String _cle, String _val)
        {
            m_cle = _cle;
            m_val = _val;
        }
        #endregion

        public override void Scanf(string buffer)
        {
            Char[] subSplit = new Char[2];
            Char[] truncTxt = new Char[2]; // < trunc \r chars

            subSplit[0] = ':';
            subSplit[1] = '=';

            truncTxt[0] = '\r';
            truncTxt[1] = '\n';

            // Splits at the first ':' or '=' only, so later separators stay in the value:
            // "\r\nA=b:c,d" gives key "A" and value "b:c_d".
            string[] tmp = buffer.Split(subSplit, 2);
            if (tmp.Length != 2)
                return;

            // Only leading CR and LF are removed; trailing line breaks and spaces stay in the key
            // and value.
            m_cle = tmp[0].TrimStart(truncTxt) as String;
            m_val = tmp[1].TrimStart(truncTxt) as String;
            // After this step a parsed value never contains a comma.
            if (m_val.IndexOf(',') >= 0)
                m_val = m_val.Replace(',', '_');
        }

        public override void Printf(ref string buffer)
        {
            // Always writes ':', even when the line was read with '='.
            buffer = m_cle + ":" + m_val + "\r\n";
        }


        public override String ToString()
        {
            return m_cle + " = " + m_val + " ;";
        }

        public static bool operator ==(CamHead cmp1, CamHead cmp2)
        {
            // The casts to object avoid calling this operator again; two nulls are equal, and null
            // against non-null is not.
            if ((object)cmp1 == null)
                return (object)cmp2 == null;
            return cmp1.Equals(cmp2);
        }

        public static bool operator !=(CamHead cmp1, CamHead cmp2)
        {
            return !(cmp1 == cmp2);
        }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with key-only equality, since any two equal
            // instances get the same value.
            return 1;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else
            {
                CamHead camHead = obj as CamHead;
                if ((object)camHead == null)
                {
                    return false;
                }
                if (m_cle != camHead.Cle) return false;
                return true;
            }
        }

        public string GetCle()
        {
            return m_cle;
        }

        public string GetVal()
        {
            return m_val;
        }

        public void SetCle(string _cle)
        {
            m_cle = _cle;
        }

        public void SetVal(string _val)
        {
            m_val = _val;
        }

        /// <summary>
        /// Same copy as the copy constructor, but it overwrites this instance in place.
        /// </summary>
        public void copie_de(CamHead src)
        {
            m_cle = src.Cle;
            m_val = src.Val;
        }

        #region interface
        #region IEquatable
        public bool Equals(CamHead other)
        {
            if ((object)other == null) return false;
            if (m_cle != other.Cle) return false;
            return true;
        }
        #endregion
        #endregion      
    }
}
