namespace Faster.GameUtility
{
    /// <summary>
    /// Pairs a reply method name with the value sent for it; the serializer writes both for each
    /// response entry.
    /// </summary>
    public class AMFResponse
    {
        /// <summary>
        /// put here the server-callback and recieve method informations
        /// </summary>
        string replyMethod;
        /// <summary>
        /// put here the callback result of calling server-side methods
        /// </summary>
        object result;

        /// <summary>
        /// 服务器端的call/remoting callback的及返回函数接收的方法名
        /// </summary>
        public string ReplyMethod
        {
            set { replyMethod = value; }
            get { return replyMethod; }
        }

        /// <summary>
        /// 远程调用服务器端方法后的callback的返回的结果
        /// </summary>
        public object Data
        {
            set { result = value; }
            get { return result; }
        }
    }
}
