namespace BelleLor
{
    /// <summary>
    /// Gathers the format arguments of a log call into one array, e.g.
    /// L.Debug("Enter method: tab={0}", Log.Args(tab)).
    /// </summary>
    public static class Log
    {
        public static object[] Args(params object[] args)
        {
            return args;
        }
    }
}
