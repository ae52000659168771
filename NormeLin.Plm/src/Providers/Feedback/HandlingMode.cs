namespace NormeLin.Plm.Providers.Feedback
{
    // The workstation handling and load settings (WS_HANDLING, WS_HANDLING_LOAD) that ViewFeedbackManProvider
    // (another version) requires. The workshop assistant reads handling 1 as handling and load 0 as no load,
    // so handling-and-load is 1 and a single load is 1 (chosen: nothing in the tree names them).
    internal enum HandlingMode
    {
        DoHandlingAndLoad = 1
    }

    internal enum LoadMode
    {
        Single = 1
    }
}
