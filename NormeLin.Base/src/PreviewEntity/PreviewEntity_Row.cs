/*
 * Wraps one PREVIEW_ENTITY data row and exposes the guid, id, type and image columns as untyped
 * objects through the base indexer.
 */
using System;
using System.Data;

namespace NormeLin.Base.PreviewEntity;

public class PreviewEntity_Row : Row
{
    public object PRE_GUID
    {
        get => this["PRE_GUID"];

        set => this["PRE_GUID"] = value;
    }

    public object PRE_ID
    {
        get => this["PRE_ID"];

        set => this["PRE_ID"] = value;
    }

    public object PRE_TYP
    {
        get => this["PRE_TYP"];

        set => this["PRE_TYP"] = value;
    }

    public object PRE_IMG
    {
        get => this["PRE_IMG"];

        set => this["PRE_IMG"] = value;
    }

    public PreviewEntity_Row(DataRow dtRow)
        : base(dtRow)
    {
    }

    public PreviewEntity_Row(DataTable dt) : base(dt)
    {
    }

    public override void SetDefaultValue()
    {
        // DATC and DATM each get their own DateTime.Now reading in local time, so the two values
        // can differ slightly.
        DATC = DateTime.Now;
        DATM = DateTime.Now;
    }
}
