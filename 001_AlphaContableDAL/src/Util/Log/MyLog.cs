using log4net;
using log4net.Config;

namespace Alpha.Util.Log
{
    public class MyLog
    {
        private static ILog _log;

        /// <summary>
        /// The program's log; log4net gets its basic console configuration on first use.
        /// </summary>
        public static ILog getLog()
        {
            if (_log == null)
            {
                BasicConfigurator.Configure();
                _log = LogManager.GetLogger(typeof(MyLog));
            }
            return _log;
        }
    }
}
