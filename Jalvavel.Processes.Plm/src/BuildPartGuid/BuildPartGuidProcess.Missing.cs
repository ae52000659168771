namespace Jalvavel.Processes.Plm.BuildPartGuid
{
    // Written here: the type did not come with the commit. The context state of a part row in the part information
    // that BuildPartGuidProcess reads (column "ContextState"): a part still being created gets no 3D GUID yet.
    // No part gives its values: New = 1 (chosen).
    internal enum ContextState
    {
        New = 1
    }
}
