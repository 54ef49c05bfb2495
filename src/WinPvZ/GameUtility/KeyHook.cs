using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Faster.WinPvZ.GameUtility
{
    /// <summary> 
    /// 键盘钩子 
    /// </summary>
    public class KeyHook
    {
        /// <summary> 
        /// 声明键盘钩子过程的委托类型
        /// </summary>     
        /// <param name="nCode">钩子代码</param>
        /// <param name="wParam">事件类型</param>
        /// <param name="lParam">按键信息</param>
        /// <returns>返回结果</returns>
        public delegate int HookProc(int nCode, int wParam, IntPtr lParam);

        #region 构造函数
        /// <summary> 
        /// 构造函数
        /// </summary> 
        public KeyHook()
        {
        }

        /// <summary> 
        /// 析构函数
        /// </summary> 
        ~KeyHook()
        {
            //卸载钩子 
            Stop();
        }
        #endregion

        #region API函数声明 
        /// <summary> 
        /// 安装钩子 
        /// </summary> 
        /// <param name="idHook">钩子类型</param> 
        /// <param name="lpfn">钩子回调函数地址</param> 
        /// <param name="hInstance">应用程序实例句柄</param> 
        /// <param name="threadId">绑定线程ID</param> 
        /// <returns>返回钩子句柄</returns> 
        [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx")]// 声明外部函数
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        /// <summary> 
        /// 卸载钩子 
        /// </summary> 
        /// <param name="idHook">钩子句柄</param>
        /// <returns>返回是否成功</returns> 
        [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx")]// 声明外部函数
        public static extern bool UnhookWindowsHookEx(int idHook);

        /// <summary> 
        /// 继续往下传递消息 
        /// </summary> 
        /// <param name="idHook">钩子句柄</param>
        /// <param name="nCode">钩子代码</param> 
        /// <param name="wParam">事件类型</param> 
        /// <param name="lParam">按键信息</param> 
        /// <returns>返回是否成功</returns> 
        [DllImport("user32.dll", EntryPoint = "CallNextHookEx")]// 声明外部函数
        public static extern int CallNextHookEx(int idHook, int nCode, int wParam, IntPtr lParam);
        #endregion

        #region 公有字段

        /// <summary>
        /// These are the Win32 values WH_KEYBOARD_LL, WM_KEYDOWN (0x100), WM_SYSKEYDOWN (0x104) and
        /// WM_SYSKEYUP (0x105).
        /// </summary>
        public const int WH_KEYBOARD_LL = 13;
        public const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 260;
        private const int WM_SYSKEYUP = 261;

        /// <summary> 
        /// 是否结束键盘钩子 
        /// </summary>
        public static bool flag = false;

        /// <summary> 
        /// 键盘钩子句柄 
        /// </summary>
        static public int hKeyboardHook = 0;
        #endregion

        #region 私有字段
        /// <summary> 
        /// KeyDown事件 
        /// </summary> 
        private KeyEventHandler KeyDownEvent;
        /// <summary> 
        /// KeyUp事件 
        /// </summary> 
        private KeyEventHandler KeyUpEvent;
        /// <summary> 
        /// KeyPress事件
        /// </summary> 
        private KeyEventHandler KeyPressEvent;
        /// <summary> 
        /// 钩子回调委托 
        /// </summary> 
        private KeyHook.HookProc KeyboardHookproc;
        #endregion

        #region 公共事件
        /// <summary> 
        /// KeyDown事件 
        /// </summary> 
        public event KeyEventHandler KeyDown
        {
            // This is a lock-free add. It retries the compare-exchange until no other thread has
            // replaced the delegate between the read and the write. The other accessors below use
            // the same pattern with Combine or Remove.
            add
            {
                KeyEventHandler handler = this.KeyDownEvent;
                KeyEventHandler comparand;
                do
                {
                    comparand = handler;
                    KeyEventHandler value2 = (KeyEventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange<KeyEventHandler>(ref this.KeyDownEvent, value2, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                KeyEventHandler handler = this.KeyDownEvent;
                KeyEventHandler comparand;
                do
                {
                    comparand = handler;
                    KeyEventHandler value2 = (KeyEventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange<KeyEventHandler>(ref this.KeyDownEvent, value2, comparand);
                }
                while (handler != comparand);
            }
        }

        /// <summary> 
        /// KeyUp事件 
        /// </summary> 
        public event KeyEventHandler KeyUp
        {
            add
            {
                KeyEventHandler handler = this.KeyUpEvent;
                KeyEventHandler comparand;
                do
                {
                    comparand = handler;
                    KeyEventHandler value2 = (KeyEventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange<KeyEventHandler>(ref this.KeyUpEvent, value2, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                KeyEventHandler handler = this.KeyUpEvent;
                KeyEventHandler comparand;
                do
                {
                    comparand = handler;
                    KeyEventHandler value2 = (KeyEventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange<KeyEventHandler>(ref this.KeyUpEvent, value2, comparand);
                }
                while (handler != comparand);
            }
        }

        /// <summary> 
        /// Press事件 
        /// </summary> 
        public event KeyEventHandler KeyPress
        {
            add
            {
                KeyEventHandler handler = this.KeyPressEvent;
                KeyEventHandler comparand;
                do
                {
                    comparand = handler;
                    KeyEventHandler value2 = (KeyEventHandler)Delegate.Combine(comparand, value);
                    handler = Interlocked.CompareExchange<KeyEventHandler>(ref this.KeyPressEvent, value2, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                KeyEventHandler handler = this.KeyPressEvent;
                KeyEventHandler comparand;
                do
                {
                    comparand = handler;
                    KeyEventHandler value2 = (KeyEventHandler)Delegate.Remove(comparand, value);
                    handler = Interlocked.CompareExchange<KeyEventHandler>(ref this.KeyPressEvent, value2, comparand);
                }
                while (handler != comparand);
            }
        }
        #endregion

        #region 公有方法
        /// <summary> 
        /// 启动钩子 
        /// </summary>
        public void Start()
        {
            // The hook handle is static, so every KeyHook instance shares it. While one hook is
            // installed, Start on another instance does nothing, and Stop on any instance removes
            // it.
            if (hKeyboardHook == 0)
            {
                // The delegate is kept in a field because native code holds only a function
                // pointer to it. If it were a local, the garbage collector could collect it and
                // the next key event would call freed memory.
                KeyboardHookproc = new HookProc(KeyboardHookProc);

                // With WH_KEYBOARD_LL and thread id 0, keys from all threads on the desktop are
                // seen. SetWindowsHookEx returns 0 on failure, which leaves hKeyboardHook at 0, so
                // Start can be called again.
                hKeyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, KeyboardHookproc, Marshal.GetHINSTANCE(Assembly.GetExecutingAssembly().GetModules()[0]), 0);
            }
        }

        /// <summary> 
        /// 终止钩子 
        /// </summary>
        public void Stop()
        {
            // The handle is reset to 0 so a later Start installs a fresh hook.
            if (hKeyboardHook != 0)
            {
                UnhookWindowsHookEx(hKeyboardHook);
                hKeyboardHook = 0;
            }
        }
        #endregion

        #region 钩子函数 
        /// <summary> 
        /// 键盘钩子回调函数 
        /// </summary> 
        public int KeyboardHookProc(int nCode, int wParam, IntPtr lParam)
        {
            // A negative nCode must not be processed; it is passed straight on to CallNextHookEx.
            if (nCode >= 0)
            {
                // lParam is marshalled into KeyboardHookStruct only when at least one handler is
                // subscribed.
                if (KeyDownEvent != null || KeyUpEvent != null || KeyPressEvent != null)
                {
                    KeyboardHookStruct KeyDataFromHook = (KeyboardHookStruct)Marshal.PtrToStructure(lParam, typeof(KeyboardHookStruct));

                    if (KeyDownEvent != null)
                    {
                        // WM_SYSKEYDOWN covers keys pressed while Alt is held. Key-up messages are
                        // not handled, so KeyUp and KeyPress handlers are never raised by this
                        // callback.
                        if (wParam == WM_KEYDOWN || wParam == WM_SYSKEYDOWN)
                        {
                            Keys keyData = (Keys)KeyDataFromHook.vkCode;
                            // The modifiers are OR'ed onto the virtual key so handlers can compare
                            // against combined values. For example, Ctrl+F5 arrives as Keys.F5 |
                            // Keys.Control.
                            bool alt = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
                            bool ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                            bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                            if (alt)
                            {
                                keyData |= Keys.Alt;
                            }
                            if (ctrl)
                            {
                                keyData |= Keys.Control;
                            }
                            if (shift)
                            {
                                keyData |= Keys.Shift;
                            }

                            KeyEventArgs e = new KeyEventArgs(keyData);
                            // The sender is always null. e.Handled is not read, so a handler
                            // cannot stop the key from reaching other applications.
                            KeyDownEvent(null, e);
                        }
                    }
                }
            }
            // Every key, handled or not, is passed on to the next hook.
            return CallNextHookEx(hKeyboardHook, nCode, wParam, lParam);
        }


        #region 键盘钩子结构体
        /// <summary>
        /// API结构POINT的托管定义
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class POINT
        {
            public int x;
            public int y;
        }

        /// <summary> 
        /// API结构KBDLLHOOKSTRUCT的托管定义
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class KeyboardHookStruct
        {
            /// <summary>
            /// 虚拟键值 
            /// </summary>
            public int vkCode;
            /// <summary>
            /// 扫描键值 
            /// </summary>
            public int scanCode;
            /// <summary>
            /// Because the layout is sequential, the fields must keep the member order of
            /// KBDLLHOOKSTRUCT for PtrToStructure to read them correctly.
            /// </summary>
            public int flags;
            public int time;
            public int dwExtraInfo;
        }
        #endregion

        #endregion
    }

}
