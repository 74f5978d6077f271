public enum ADSCallBack
{
    Loaded,
    FailedToLoad,
    Opened,
    Closed
}
