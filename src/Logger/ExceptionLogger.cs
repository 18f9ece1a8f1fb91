/*
 * Writes one error line, a sortable timestamp then Class.Method and the message. It goes to
 * standard error when the log path is null or empty, and is otherwise appended to that file. The
 * Exception overload logs the exception's full ToString text.
 */
using System;
using System.IO;

namespace Logger
{
    public class ExceptionLogger
    {
        private string m_strLogFilePath;

        public ExceptionLogger(string p_strLogFilePath)
        {
            m_strLogFilePath = p_strLogFilePath;
        }

        //Appends the error as one line to the log file, or to standard error when no file is given
        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            // A null message becomes empty and each Environment.NewLine becomes a space, keeping
            // one error per line; other line-break sequences are kept.
            string l_strLine = DateTime.Now.ToString("s") + " " + p_strClassName + "." + p_strMethodName + ": "
                               + (p_strMessage ?? String.Empty).Replace(Environment.NewLine, " ");
            if (String.IsNullOrEmpty(m_strLogFilePath))
            {
                Console.Error.WriteLine(l_strLine);
            }
            else
            {
                File.AppendAllText(m_strLogFilePath, l_strLine + Environment.NewLine);
            }
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            LogError(p_strClassName, p_strMethodName, p_objException.ToString());
        }
    }
}
