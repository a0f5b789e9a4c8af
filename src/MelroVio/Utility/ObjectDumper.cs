using System.Linq;
using log4net;

namespace MelroVio.Utility
{
    public static class ObjectDumper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ObjectDumper));

        /// <summary>
        /// Logs the object's public properties, one "Name = value" line each.
        /// </summary>
        public static void Dump(object o)
        {
            var props = o.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0);
            log.Debug(o.GetType().Name + ":" + string.Concat(props.Select(p => "\r\n  " + p.Name + " = " + p.GetValue(o, null))));
        }
    }
}
