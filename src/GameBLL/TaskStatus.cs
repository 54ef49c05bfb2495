/*
 * Lists task states, numbered 0 to 3 in declared order.
 */
namespace Faster.GameBLL
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TaskStatus
    {
        Finish,
        NotAccept,
        NotTask,
        UnFinish
    }
}
