/*
 * Listens on one serial port for readings and keeps the latest parsed value in a volatile float.
 * Each batch of received text is also passed on to a configured display port and to DelegatAction.
 * ListenSerialPort opens the port at 9600 baud, 8 data bits, no parity and one stop bit, and wires
 * DataReceived; under Mono a one-shot timer polls instead. Each batch is read whole, decoded as
 * ASCII and parsed. The text after "QA" sets the value, and "s0" without "s1" to "s4" resets it to
 * 0. StopListenSerialPort closes the port, unhooks the handlers and clears the value.
 */
using MelreRo.FenneVex.Common;
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Text;

namespace MelreRo.FenneVex.Application
{
    public class SerialPortService
    {
        private static object locker = new object();

        private static SerialPortService instance = null;

        public static SerialPortService Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        // 如果类的实例不存在则创建，否则直接返回
                        if (instance == null)
                            instance = new SerialPortService();
                    }
                }
                return instance;
            }
        }

        private ConcurrentQueue<string> _cq = new ConcurrentQueue<string>();

        private System.Timers.Timer timers_timer = new System.Timers.Timer();

        /// <summary>
        /// Written on a port or timer thread and read by GetSerialPortValue from other threads;
        /// volatile makes each read see the latest write. It changes only on a "QA" batch (a failed
        /// parse gives 0), an "s0" batch, or StopListenSerialPort.
        /// </summary>
        private volatile float cacheReadValue;

        private SerialPortService()
        {
            // Mono's SerialPort never raises DataReceived: there the timer looks for waiting bytes
            // of the listened port every 100 ms and hands them to the same handler.
            timers_timer.Interval = 100;
            // With AutoReset off, each tick fires once, so a slow read never overlaps the next
            // tick; the handler restarts the timer itself.
            timers_timer.AutoReset = false;
            timers_timer.Elapsed += (sender, e) =>
            {
                // The port is copied first so the final test can tell whether listening has
                // stopped or moved to another port. In either case the timer is not restarted and
                // polling ends.
                SerialPort port = serialPortListen;
                try
                {
                    if (port != null && port.IsOpen && port.BytesToRead > 0)
                        serialPortListen_DataReceived(port, null);
                }
                catch (Exception)
                {
                }
                if (port != null && port == serialPortListen)
                    timers_timer.Start();
            };
        }

        /// <summary>
        /// 获取串口
        /// </summary>
        /// <returns></returns>
        public string[] GetSerialPorts()
        {
            string[] serialPorts = SerialPort.GetPortNames();
            return serialPorts;
        }

        public float GetSerialPortValue()
        {
            return cacheReadValue;
        }

        /// <summary>
        /// 向串口发送
        /// </summary>
        /// <param name="serialPortName"></param>
        /// <param name="baudRate"></param>
        /// <param name="strValue"></param>
        public void SendSerialPortValue(string serialPortName, int baudRate, string strValue)
        {
            // A null or empty port name or value sends nothing. Each call opens a new port, writes
            // to it and closes it, and any error is ignored.
            if (!string.IsNullOrEmpty(serialPortName) && !string.IsNullOrEmpty(strValue))
            {
                try
                {
                    SerialPort serialPortSend = new SerialPort(serialPortName, baudRate, Parity.None, 8, StopBits.One);
                    if (!serialPortSend.IsOpen)
                        serialPortSend.Open();
                    serialPortSend.Write(strValue);
                    serialPortSend.Close();
                }
                catch (Exception exception)
                {
                }
            }
        }

        private SerialPort serialPortListen;
        /// <summary>
        /// 监听串口
        /// </summary>
        /// <param name="serialPortName"></param>
        public void ListenSerialPort(string serialPortName)
        {
            try
            {
                // hasOpened means a new port must be opened. It is false only when the same port
                // name is already being listened to, so a repeated call does nothing.
                bool hasOpened = true;
                int baudRate = 9600;
                if (serialPortListen != null)
                {
                    if (serialPortListen.PortName != serialPortName)//不同串口先关闭
                    {
                        // Stopping the old port also resets cacheReadValue to 0 and clears
                        // serialPortListen before the new port is built.
                        StopListenSerialPort();
                    }
                    else
                    {
                        hasOpened = false;
                    }
                }
                if (hasOpened)
                {
                    serialPortListen = new SerialPort(serialPortName, baudRate, Parity.None, 8, StopBits.One);
                    serialPortListen.DataReceived += new SerialDataReceivedEventHandler(serialPortListen_DataReceived);
                    serialPortListen.ErrorReceived += new SerialErrorReceivedEventHandler(serialPortListen_ErrorReceived);
                    serialPortListen.PinChanged += new SerialPinChangedEventHandler(serialPortListen_PinChanged);
                    if (!serialPortListen.IsOpen)
                    {
                        try
                        {
                            serialPortListen.Open();
                            LogUtil.BehaviorLog(string.Format("ListenSerialPort串口{0}开启", serialPortListen.PortName));
                            // Type.GetType("Mono.Runtime") is non-null only under Mono, so the
                            // polling timer starts only there.
                            if (Type.GetType("Mono.Runtime") != null)
                                timers_timer.Start();
                        }
                        catch (Exception exception)
                        {
                            // If Open fails, serialPortListen still holds the unopened port. A
                            // later call with the same name then does nothing, while a different
                            // name goes through StopListenSerialPort first.
                            LogUtil.BehaviorLog(string.Format("ListenSerialPort串口{0}开启失败\r\n{1}", serialPortListen.PortName, exception.Message));
                        }
                    }
                    else
                        LogUtil.BehaviorLog(string.Format("ListenSerialPort 串口{0}已经打开", serialPortListen.PortName));
                }
            }
            catch (Exception exception)
            {
                LogUtil.ErrorLog("串口监听异常", exception);
            }
        }

        void serialPortListen_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Each pass sleeps 50 ms and records the count. It loops again only if more bytes
                // arrived by the time the condition reads the count and the total is under 4800.
                // The first pass always runs, so every batch waits at least 50 ms.
                int n = serialPortListen.BytesToRead;
                //先等待串口收集完数据
                do
                {
                    System.Threading.Thread.Sleep(50);
                    n = serialPortListen.BytesToRead;
                } while (n < serialPortListen.BytesToRead && serialPortListen.BytesToRead < 4800);
                // Exactly this many bytes are read; bytes arriving after this point wait for the
                // next event or tick.
                n = serialPortListen.BytesToRead;
                byte[] buf = new byte[n];//声明一个临时数组存储当前来的串口数据
                serialPortListen.Read(buf, 0, n);
                serialPortListenProcessingData(buf);
            }
            catch (Exception ex)
            {
            }
        }

        private void serialPortListenProcessingData(byte[] buf)
        {
            // ASCII decoding turns bytes above 127 into '?', while the hex dump in the log keeps
            // the raw bytes.
            string resultStr = Encoding.ASCII.GetString(buf);
            LogUtil.BehaviorLog(String.Format("收到串口数据（0x{1}）：{0}", resultStr, BitConverter.ToString(buf).Replace("-", String.Empty)));
            //读取稳定的数据
            if (resultStr.Contains("QA"))
            {
                //QA+0031.68
                //QA0023.86
                //QA0031.81k

                if (resultStr.IndexOf("\r", resultStr.IndexOf("QA")) >= 0)
                {
                    // Only the first "QA" in the batch is read. For "QA+0031.68\r", QA is at 0 and
                    // \r is at 10, so the length is 10 - 0 - 2 = 8 and "+0031.68" parses to 31.68.
                    // A failed TryParse writes 0 to cacheReadValue.
                    int qaStrLength = resultStr.IndexOf("\r", resultStr.IndexOf("QA")) - resultStr.IndexOf("QA") - 2;
                    float.TryParse(resultStr.Substring(resultStr.IndexOf("QA") + 2, qaStrLength), out cacheReadValue);
                }
                else
                {
                    // Without "\r" after "QA" the rest of the string is parsed. With "QA0031.81k"
                    // the trailing "k" makes TryParse fail, and that sets the weight to 0.
                    float.TryParse(resultStr.Substring(resultStr.IndexOf("QA") + 2), out cacheReadValue);
                }
            }
            else if (!resultStr.Contains("s3") && !resultStr.Contains("s2") && !resultStr.Contains("s1") && !resultStr.Contains("s4"))
            {
                // Without "QA", "s0" resets the value only when none of "s1" to "s4" appear in the
                // batch; these tests are case-sensitive.
                if (resultStr.Contains("s0"))
                {
                    cacheReadValue = 0;//字符S0则产品重量置0
                }
            }

            // The whole decoded batch, not the parsed value, goes to the screen port. This happens
            // only when the option is on and the baud-rate text parses as an integer, and the port
            // is reopened for every batch.
            if (GlobalCacheService.Instance.ProgramConfig.UseCustomScreenPort && !String.IsNullOrEmpty(GlobalCacheService.Instance.ProgramConfig.CustomScreenPortBaudRate))
            {
                int getBaudRate = 9600;
                if (int.TryParse(GlobalCacheService.Instance.ProgramConfig.CustomScreenPortBaudRate, out getBaudRate))
                {
                    SendSerialPortValue(GlobalCacheService.Instance.ProgramConfig.CustomScreenPortName, getBaudRate, resultStr);
                }
            }
            // Called after every batch on the receiving thread, not the UI thread, even when the
            // value did not change.
            if (DelegatAction != null)
                DelegatAction(cacheReadValue);
        }

        void serialPortListen_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            LogUtil.BehaviorLog(String.Format("串口{0}异常{1}", serialPortListen.PortName, e.EventType));
        }

        void serialPortListen_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            LogUtil.BehaviorLog(String.Format("串口{0}PinChanged{1}", serialPortListen.PortName, e.EventType));
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public void StopListenSerialPort()
        {
            if (serialPortListen != null)
            {
                if (serialPortListen.IsOpen)
                {
                    try
                    {
                        serialPortListen.Close();
                    }
                    catch (Exception exception)
                    {
                        LogUtil.ErrorLog("串口关闭异常", exception);
                    }
                }
                LogUtil.BehaviorLog(String.Format("串口{0}监听关闭", serialPortListen.PortName));
                // Removing new delegates works because delegates to the same method on the same
                // instance compare equal.
                serialPortListen.DataReceived -= new SerialDataReceivedEventHandler(serialPortListen_DataReceived);
                serialPortListen.ErrorReceived -= new SerialErrorReceivedEventHandler(serialPortListen_ErrorReceived);
                serialPortListen.PinChanged -= new SerialPinChangedEventHandler(serialPortListen_PinChanged);
                serialPortListen = null;
                // After listening stops or switches ports, GetSerialPortValue returns 0 until a
                // new reading arrives.
                cacheReadValue = 0;
            }
        }
        public Action<float> DelegatAction;
    }
}
