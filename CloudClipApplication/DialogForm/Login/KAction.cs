namespace CloudClipApplication
{
    /// <summary>
    /// A callback with one argument, e.g. KAction&lt;int&gt; for the clicked provider's index.
    /// </summary>
    public delegate void KAction<T>(T arg);
}
