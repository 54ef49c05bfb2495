/*
 * Builds a read-only error record from an exception: the level is always "error" and the code is
 * always "SERVER.PROCESSING", and type, message and stack trace come from the innermost exception.
 */
using System;

namespace Faster.GameUtility
{
    class ErrorMessage
    {
        private string _level;

        private string _code;

        private string _details;

        private string _description;

        private string _type;

        public string Type
        {
            get { return _type; }
        }
        public string Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }
        public string Details
        {
            get { return _details; }
        }
        public string Level
        {
            get { return _level; }
        }
        /// <summary>
        /// Follows InnerException to the end of the chain, so a wrapped exception is reported by
        /// its root cause rather than by the wrapper.
        /// </summary>
        internal ErrorMessage(Exception exception)
        {
            _level = "error";
            _code = "SERVER.PROCESSING";
            Exception ex = exception;
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            _details = ex.StackTrace;
            _description = ex.Message;
            _type = ex.GetType().FullName;
        }
    }
}
