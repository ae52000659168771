/*
 * Parses a string into a tree of nested blocks marked by a pair of separator characters, and
 * writes the tree back out. Read walks left to right and always acts on whichever separator comes
 * first. An opening separator starts a child block and descends into it, and a closing one returns
 * to the parent. Text between separators becomes leaves holding it in Value, while blocks keep
 * their content in Items, which ToString recurses over.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;

namespace ValvoNia.Base.BlockString;

public class BlockStringValue
{
    private IBlockStringSeparator separator;
    public IBlockStringSeparator Separator { get { return separator; } private set { separator = value; } }

    /// <summary>
    /// Null only for the root returned by Read; Read follows this link to climb out of a block on a
    /// closing separator.
    /// </summary>
    private BlockStringValue parentBlock;
    public BlockStringValue ParentBlock { get { return parentBlock; } private set { parentBlock = value; } }

    /// <summary>
    /// True for blocks opened by a separator and false for text leaves and the root; ToString uses
    /// it when writing the separator characters.
    /// </summary>
    private bool withSeparator;
    public bool WithSeparator { get { return withSeparator; } private set { withSeparator = value; } }

    private List<BlockStringValue> items = new List<BlockStringValue>();
    public List<BlockStringValue> Items { get { return items; } private set { items = value; } }

    private string value = string.Empty;
    public string Value { get { return value; } private set { this.value = value; } }

    private BlockStringValue(IBlockStringSeparator separator)
    {
        if (separator == null)
        {
            throw new ArgumentNullException("separator");
        }
        Separator = separator;
    }

    /// <summary>
    /// Each child is written inside square brackets, with the Open and Close characters passed
    /// through If together with that child's WithSeparator flag.
    /// </summary>
    public override string ToString()
    {
        if (Items != null && Items.Count > 0)
        {
            string ret = string.Empty;
            foreach (BlockStringValue item in Items)
            {
                ret += $@"{Separator.Open.ToString().If(item.WithSeparator)}[{item}]{Separator.Close.ToString().If(item.WithSeparator)}";
            }
            return ret;
        }
        return Value;
    }

    private enum Cpt
    {
        None,
        Open,
        Close
    }

    /// <summary>
    /// Returns which separator occurs first in value, with its index through cptPosition, or None
    /// with -1 when neither occurs. If Open and Close were the same character, both indices would
    /// match and it throws.
    /// </summary>
    private static Cpt GetPositionCharacter(IBlockStringSeparator blockStringSeparator, string value, out int cptPosition)
    {
        if (blockStringSeparator == null)
        {
            throw new ArgumentNullException("blockStringSeparator");
        }
        int positionOpen = value.IndexOf(blockStringSeparator.Open);
        int positionClose = value.IndexOf(blockStringSeparator.Close);
        if (positionOpen >= 0 && positionClose < 0)
        {
            cptPosition = positionOpen;
            return Cpt.Open;
        }
        if (positionOpen < 0 && positionClose >= 0)
        {
            cptPosition = positionClose;
            return Cpt.Close;
        }
        if (positionOpen < 0 && positionClose < 0)
        {
            cptPosition = -1;
            return Cpt.None;
        }
        if (positionOpen >= 0 && positionClose >= 0)
        {
            if (positionOpen < positionClose)
            {
                cptPosition = positionOpen;
                return Cpt.Open;
            }
            if (positionClose < positionOpen)
            {
                cptPosition = positionClose;
                return Cpt.Close;
            }
            throw new InvalidOperationException();
        }
        throw new InvalidOperationException();
    }

    public static BlockStringValue Read(string value, IBlockStringSeparator separatorDef)
    {
        if (separatorDef == null)
        {
            throw new ArgumentNullException("separatorDef");
        }

        // value must not be null, since Trim is called on it; trimming touches only the outer
        // ends, and inner text keeps its spaces.
        value = value.Trim();

        BlockStringValue ret = new BlockStringValue(separatorDef);

        BlockStringValue parentItem = ret;
        while (value != null)
        {
            int cptPosition = -1;
            // search the used separator if exist
            Cpt cpt = GetPositionCharacter(separatorDef, value, out cptPosition);
            // For "a(b)c", the loop adds leaf "a" to the root, then a separator block holding leaf
            // "b", then closes that block and adds leaf "c" to the root.
            if (cptPosition >= 0 && cpt == Cpt.Open)
            {
                if (cptPosition > 0)
                {
                    BlockStringValue blockItemText = new(separatorDef)
                    {
                        ParentBlock = parentItem,
                        WithSeparator = false,
                        Value = value.Substring(0, cptPosition)
                    };
                    // Whitespace-only text before a separator is dropped rather than kept as a
                    // leaf.
                    if (!string.IsNullOrWhiteSpace(blockItemText.Value))
                    {
                        parentItem.Items.Add(blockItemText);
                    }
                }
                // Keeps everything after the separator for the next pass.
                value = value.Substring(cptPosition + 1, value.Length - cptPosition - 1);
                // append to tree
                BlockStringValue blockItemSub = new (separatorDef)
                {
                    ParentBlock = parentItem,
                    WithSeparator = true
                };
                parentItem.Items.Add(blockItemSub);
                // on enter on sub element
                parentItem = blockItemSub;
            }
            else
            {
                // A closing separator at the root leaves parentItem at the root, so unmatched
                // closes are skipped, and an unclosed open simply ends when the string does.
                if (cpt == Cpt.Close)
                {
                    if (cptPosition > 0)
                    {
                        BlockStringValue blockItemSub2 = new(separatorDef)
                        {
                            ParentBlock = parentItem,
                            WithSeparator = false,
                            Value = value.Substring(0, cptPosition)
                        };
                        if (!string.IsNullOrWhiteSpace(blockItemSub2.Value))
                        {
                            parentItem.Items.Add(blockItemSub2);
                        }
                    } 
                    value = value.Substring(cptPosition + 1, value.Length - cptPosition - 1);
                    // Close sub element
                    parentItem = parentItem.ParentBlock ?? parentItem;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        BlockStringValue blockItemSub3 = new (separatorDef)
                        {
                            ParentBlock = parentItem,
                            WithSeparator = false,
                            Value = value
                        };
                        parentItem.Items.Add(blockItemSub3);
                    }
                    // Setting value to null ends the loop once no separator remains.
                    value = null;
                }
            }
        }
        return ret;
    }
}
