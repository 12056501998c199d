/*
 * Receives a TCP byte stream from the sounder and splits it into framed packets. It can connect
 * out to RemoteIPEndPoint (Connect) or accept one peer on LocalIPEndPoint (Listen). A background
 * thread runs ConWork, which appends each read to the shared DFSoundPacket buffer and calls
 * SearchOne to cut complete packets out of it. A packet starts with one of two four-byte headers,
 * followed by a four-byte total length. Each complete packet gets a Unix millisecond timestamp
 * appended as decimal text and is raised through SocketArrive. Endpoints must be set before
 * connecting, and Close stops the thread and releases the sockets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
//DF计程仪通信
namespace QUADATIA.TalsaTec.SounderCommunicate
  {
    public class DFSounderTCP
      {   //网络连接变量
          /// <summary>
          /// Thread that runs ConWork; it is replaced on each successful Connect or Listen.
          /// </summary>
          private Thread recThread;
          /// <summary>
          /// In client mode this is the connected socket; in server mode it is the listening socket
          /// that Accept is called on.
          /// </summary>
          private Socket _client;
          /// <summary>
          /// Peer socket returned by Accept in server mode; Send prefers it over _client whenever
          /// it is set.
          /// </summary>
          private Socket _accept;
          //计数器信号变量
          private readonly System.Threading.ManualResetEvent timeout;
          //数据传输缓存
          private Byte[] recData; //接收数据缓存

          //数据分析变量 包头4字节，其后4字节为整个数据包长度。
          public List<byte> DFSoundPacket;
          //网络信息类
          private IPEndPoint _remoteIPEndPoint;
          private IPEndPoint _localIPEndPoint;
          public IPEndPoint RemoteIPEndPoint
            {
              set { _remoteIPEndPoint = value; }
              get { return _remoteIPEndPoint; }
            }
          public IPEndPoint LocalIPEndPoint
            {
              set { _localIPEndPoint = value; }
              get { return _localIPEndPoint; }
            }
          //运行信号量
          private bool isRun;
          public bool IsRun
            {
              get { return isRun; }
              private set { isRun = value; }
            }
          //数据接收委托事件
          public event Action<Byte[]> SocketArrive;
          #region 构造函数
          //构造函数
          public DFSounderTCP()
            {
              //所有配置为运行前配置，包括端口初始化

              //一次性工作
              //计数器信号量
              timeout = new System.Threading.ManualResetEvent(false);
              // One reusable receive buffer of 10,485,760 bytes; each Receive overwrites it from
              // index 0, so ConWork copies out only the bytes just read.
              recData = new Byte[1048576 * 10];
              //数据传输缓存
              DFSoundPacket = new List<byte>();

              //IP地址解析。
              Set_TCPMode();
            }
          //构造函数
          public DFSounderTCP(string upperIP, Int32 dataPortNum)
            {
              // IPAddress.Parse throws on a malformed address string, so construction fails before
              // any socket exists.
              LocalIPEndPoint = new IPEndPoint(IPAddress.Parse(upperIP), dataPortNum);
              timeout = new System.Threading.ManualResetEvent(false);
              DFSoundPacket = new List<byte>();
              recData = new Byte[1048576 * 10];
              //端口初始化。
              _client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
              _client.ReceiveBufferSize = 1048576 * 10;
              IsRun = false;
            }
          #endregion

          //IP地址配置为本机地址，端口4001。
          private void Set_TCPMode()
            {
              //这一步就相当于本机SoundCollect 作为服务器 做接收回令模式

              LocalIPEndPoint = new IPEndPoint(IPAddress.Any, 4001);
              //端口初始化。
              _client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
              _client.ReceiveBufferSize = 1048576 * 10;
              IsRun = false;
            }


          //数据管理 @从天线读取数据@ 计程仪通常连续发送数据，不需要请求，不做问询
          private void ConWork(Socket client)
            {
              Byte[] arrayData;
              // Runs until IsRun is cleared by Close, by the peer closing the connection, or by
              // any exception from Receive.
              while (IsRun)
                {
                  try
                    {
                      if (client == null)
                        {
                          continue;
                        }
                      //阻塞进程。
                      int length = client.Receive(recData);
                      // A zero-byte read from a stream socket means the peer shut down its side,
                      // so reading stops.
                      if (length == 0)
                        {
                          //对端已关闭连接
                          IsRun = false;
                          break;
                        }
                      arrayData = new byte[length];
                      Array.Copy(recData, 0, arrayData, 0, length);
                      DFSoundPacket.AddRange(arrayData);
                      // Nine bytes is the smallest amount worth scanning: a four-byte header, a
                      // four-byte length and at least one more byte.
                      if (DFSoundPacket.Count <= 8)
                        {
                          continue;
                        }
                      SearchOne();

                    }
                  catch
                    {
                      // Closing a socket from Close makes the blocked Receive throw, and this ends
                      // the thread.
                      IsRun = false;
                      break;
                    }
                }
            }
  


          //单个分析寻找数据包。
          public void SearchOne()
            {
              // Scan state is local, so a call that stops part way through a frame rescans from
              // index 0 on the next call.
              int dataStart = 0;
              int dataLength = 0;


              int i = 0;
              bool isGetPacket = false;
              Byte[] length;
              Byte[] timeData;
              Byte[] packet;
              Byte[] data;
              try
                {
                  while (true)
                    {
                      // Both the header match and the length read touch indices i through i+3, so
                      // the scan stops once fewer than four bytes remain past i.
                      if (i >= (DFSoundPacket.Count - 4))
                        {
                          break;
                        }
                      if (isGetPacket)
                        {
                          //包头之后4字节为整个数据包长度
                          length = new Byte[4];
                          DFSoundPacket.CopyTo(i, length, 0, length.Length);
                          // BitConverter uses the machine's byte order, which is little-endian on
                          // common hardware. The value is the whole packet length and includes the
                          // header and the length field.
                          uint rawLength = BitConverter.ToUInt32(length, 0);
                          // Lengths below 8 cannot hold the header and length field. The upper
                          // bound keeps the int cast and the later sum with the timestamp length
                          // in range.
                          if (rawLength < 8 || rawLength > int.MaxValue - 32)
                            {
                              //长度字段无效，丢弃该包头后继续查找
                              DFSoundPacket.RemoveRange(0, dataStart + 4);
                              isGetPacket = false;
                              dataStart = 0;
                              i = 0;
                              continue;
                            }
                          dataLength = (int)rawLength;
                          // Example: header at index 3 and length 20 need at least 23 buffered
                          // bytes. Otherwise the method returns and waits for more data.
                          if ((long)DFSoundPacket.Count < (long)dataLength + dataStart)
                            {
                              //数据包未接收完整
                              return;
                            }
                          //数据包后附加毫秒时间戳
                          timeData = Encoding.Default.GetBytes(GetTimeNumber(true));
                          packet = new Byte[dataLength];
                          // Copies the frame from its header onward. Any bytes before dataStart
                          // are dropped by the RemoveRange below without being delivered.
                          DFSoundPacket.CopyTo(dataStart, packet, 0, dataLength);
                          data = new Byte[dataLength + timeData.Length];
                          Buffer.BlockCopy(packet, 0, data, 0, packet.Length);
                          Buffer.BlockCopy(timeData, 0, data, packet.Length, timeData.Length);
                          // The delegate is copied to a local so that a subscriber leaving between
                          // the null check and the call cannot cause a null invocation. Handlers
                          // run on the receive thread.
                          Action<Byte[]> handler = SocketArrive;
                          if (handler != null)
                            {
                              handler(data);
                            }
                          //扔掉已分析的数据
                          DFSoundPacket.RemoveRange(0, dataStart + dataLength);
                          // After removal, if fewer bytes remain than the packet just delivered,
                          // scanning stops until the next read. Otherwise the scan restarts at
                          // index 0.
                          if (DFSoundPacket.Count < dataLength)
                            {
                              return;
                            }
                          isGetPacket = false;
                          dataStart = 0;
                          i = 0;
                          continue;
                        }
                      // First of the two accepted four-byte header patterns; dataStart marks where
                      // the frame begins.
                      if (DFSoundPacket[i] == 90 && DFSoundPacket[i + 1] == 72 && DFSoundPacket[i + 2] == 68 && DFSoundPacket[i + 3] == 84)
                        {
                          //成功获得包头。
                          isGetPacket = true;
                          dataStart = i;
                          i += 4;
                          continue;
                        }
                      // Second accepted header pattern; it is handled exactly like the first.
                      if (DFSoundPacket[i] == 72 && DFSoundPacket[i + 1] == 87 && DFSoundPacket[i + 2] == 83 && DFSoundPacket[i + 3] == 84)
                        {
                          //成功获得包头。
                          isGetPacket = true;
                          dataStart = i;
                          i += 4;
                          continue;
                        }
                      // Bytes that match no header are skipped here, but they stay in the buffer
                      // until a later removal.
                      i++;
                    }
                }
              catch
                {
                }
            }

          //带超时的异步连接
          private bool FencePicket(int timeOut)
            {
              bool result = false;
              // The event must be reset before BeginConnect so that a signal left from an earlier
              // attempt is not mistaken for this one.
              timeout.Reset();
              _client.BeginConnect(RemoteIPEndPoint, new AsyncCallback(CallBackMethod), _client);
              //如果在超时前收到信号返回TRUE，否则返回FALSE。
              if (timeout.WaitOne(timeOut, false))
                {
                  result = true;
                }
              else
                {
                  // On timeout the socket is shut down and closed, so _client must be recreated
                  // before it can be used again.
                  _client.Shutdown(SocketShutdown.Both);
                  _client.Close();
                }
              return result;
            }

          //连接回调
          private void CallBackMethod(IAsyncResult ar)
            {
              //设置为有信号 这样FencePicket的WaitOne会返回真
              timeout.Set();
            }

          //获取时间戳
          private string GetTimeNumber(bool isMillisecond = false)
            {
              // Counts time since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional
              // total to the nearest whole unit.
              TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
              long number;
              if (isMillisecond)
                number = Convert.ToInt64(ts.TotalMilliseconds);
              else
                number = Convert.ToInt64(ts.TotalSeconds);
              return number.ToString();
            }

          //设备建立数据通信
          //配置完环境后立刻建立数据通道
          public bool Connect()
            {
              try
                {
                  //客户端的socket方式连接设备 AF_INET表时指定使用TCP/IP协议的版本 第二个是传输类型Stream表示流传输 第三个表示TCP协议
                  _client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                  // This path creates a new socket with a 1 MiB receive buffer and replaces
                  // whatever _client held.
                  _client.ReceiveBufferSize = 1024 * 1024;

                  // This is a blocking connect, so RemoteIPEndPoint must be set first. A null
                  // endpoint or a refused connection lands in the catch and returns false.
                  _client.Connect(RemoteIPEndPoint);
                  IsRun = true;
                  //新建一个线程 如果不新建线程 整个程序无法运行
                  recThread = new Thread(new ThreadStart(RecWork));
                  recThread.Start();
                }
              catch
                {
                  IsRun = false;
                }
              return IsRun;
            }

          public bool Listen()
            {
              try
                {


                  // Close sets _client to null, so this recreates the socket when Listen is called
                  // again after Close.
                  if (_client == null)
                    {
                      _client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                      _client.ReceiveBufferSize = 1048576 * 10;
                    }
                  _client.Bind(LocalIPEndPoint);
                  _client.Listen(2);
                  // Accept blocks the caller until a peer connects. Because IsRun becomes true
                  // immediately afterwards, only one connection is accepted per call.
                  while (!IsRun)
                    {
                      _accept = _client.Accept();
                      IsRun = true;
                      recThread = new Thread(new ThreadStart(ServRecWork));

                      recThread.Start();
                    }
                }
              catch
                {
                  IsRun = false;
                }

              return IsRun;
            }
          //设备关闭数据通道
          public bool Close()
            {
              try
                {
                  // Cleared first so the receive loop does not start another read once its socket
                  // is closed.
                  IsRun = false;
                  if (_accept != null)
                    {
                      _accept.Close();
                    }
                  _accept = null;
                  //关闭socket 
                  if (_client != null)
                    {
                      Thread.Sleep(20);
                      _client.Close();
                      _client = null;
                    }
                  //关闭线程: with IsRun cleared and its socket closed the loop ends; only a thread still busy is
                  //aborted (under Mono an abort can take the process down)
                  if (recThread != null && !recThread.Join(1000))
                    {
                      recThread.Abort();
                    }
                }
              catch
                {
                }

              // Always returns true; exceptions during shutdown are swallowed.
              return true;
            }

          //解除非托管资源
          public void Dispose()
            {
              // Close runs only while _client exists, so calling it after Close has already run
              // does nothing.
              if (_client != null)
                {
                  Close();
                }
            }
          //发送数据
          public bool Send(Byte[] data)
            {
              if (IsRun == false)
                return false;
              try
                {
                  (_accept != null ? _accept : _client).Send(data);
                  return true;
                }
              catch
                {
                  return false;
                }
            }



          //解析服务器连接
          private void RecWork()
            {
              // Client mode reads from the socket opened by Connect.
              ConWork(_client);
            }

          private void ServRecWork()
            {
              // Server mode reads from the peer socket returned by Accept.
              ConWork(_accept);
            }
      }
  }
