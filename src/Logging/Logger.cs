using System;
using System.Diagnostics;

namespace VisuPress.Logging
{
  /// <summary>
  /// Reports failures through System.Diagnostics.Trace, so the using program chooses their target
  /// with its own trace listeners.
  /// </summary>
  public static class Logger
  {
    public static void LogException(string strMessage, Exception ex)
    {
      Trace.TraceError("{0} {1}", strMessage, ex);
    }
  }
}
