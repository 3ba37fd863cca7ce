/*
 * Writes level-prefixed log lines through a Loger.log writer rooted at the directory mapped from
 * the LogDir setting, but only when the NeedLog setting is exactly "true". A lazily created shared
 * instance is exposed, and each level method checks the flag, then the writer, then formats the
 * text with CleanUpMessage.
 */
using System.Configuration;
using System.Web;
using Loger;
namespace DRAVOVIA.Logger
{
	/// <summary>
	/// 记录应用中的各种操作
	/// </summary>
	public class LogOperation
	{
		/// <summary>
		/// Read once per instance; the comparison is case-sensitive, so "True" turns logging off.
		/// </summary>
		private bool _isNeedLog = ConfigurationManager.AppSettings["NeedLog"].ToString().Equals("true");
		private static LogOperation _LogOperationWriter;
		public static LogOperation LogOperationWriter 
		{
			get
			{
				if (_LogOperationWriter==null)
				{
					_LogOperationWriter = new LogOperation();
				}
				return _LogOperationWriter;
			}
		}

		private Loger.log _LogWriter;

		/// <summary>
		/// Needs a current HTTP request, because the log directory is resolved with Server.MapPath.
		/// </summary>
		public LogOperation()
		{
			if(_LogWriter == null)
			{
				_LogWriter = new Loger.log(HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["LogDir"].ToString())); 
			}
		}
		public void Fatal(string message,string className)
		{
			if (!_isNeedLog)
			{
				return;
			}
			if (_LogWriter != null )
				_LogWriter.logWrite("fatal:" + CleanUpMessage(message,className));
		}
		public void Debug(string message,string className)
		{
			if (!_isNeedLog)
			{
				return;
			}
			if (_LogWriter != null ) 
				_LogWriter.logWrite("debug:" + CleanUpMessage(message,className));
		}
		public void Warn(string message,string className)
		{
			if (!_isNeedLog)
			{
				return;
			}
			if (_LogWriter != null ) 
				_LogWriter.logWrite("warn:" + CleanUpMessage(message,className));
		}
		/// <summary>
		/// Info is the only virtual level method, so subclasses can override it.
		/// </summary>
		public virtual void Info (string message,string className)
		{
			if (!_isNeedLog)
			{
				return;
			}
			if (_LogWriter != null) 
				_LogWriter.logWrite("info:" + CleanUpMessage(message,className));
		}
		
		public void Error(string message,string className)
		{
			if (!_isNeedLog)
			{
				return;
			}
			if (_LogWriter != null ) 
				_LogWriter.logWrite("error:" + CleanUpMessage(message,className));
		}
		/// <summary>
		/// For message "x" and className "A", this gives "ClassName:A\tMsg:x", which Info then
		/// writes as "info:ClassName:A\tMsg:x".
		/// </summary>
		protected string CleanUpMessage(string message,string className) 
		{
			return "ClassName:" + className + "\tMsg:" + message;
		}
	}
}
