/*
 * Defines a node of a comparison tree. It carries a StateNode, an attached counterpart node, a
 * parent, optional graphics, an ID and an AdvTree cell collection. Its methods add string cells,
 * including cells whose numbers pass through a UnitConverter.
 */
using DevComponents.AdvTree;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Graphics;
using System.Data.Common;

namespace Jalvavel.Processes.Base;

public interface ICompareNode
{
    StateNode StateNode { get; set; }

    ICompareNode? ElementAttached { get; set; }

    object Tag { get; set; }

    ICompareNode? ParentElement { get; }

    GraphicsObject? Graphics { get; set; }

    CellCollection Cells { get; }

    int ID { get; set; }

    void CreateStringCell(string name, string text, object? tag = null);

    void CreateStringCellConvert(string sName, double dValeur, UnitConverter convert);

    void CreateStringCellConvert(DbDataReader dr, string sChamp, string sChampCompare, UnitConverter convert);

    void SetIsProduct();
}
