/*
 * A loopback echo server, plus tests that drive NetManager from Lua against it. EchoServer accepts
 * connections on a port the system picks, counts them and serves each one on its own task. The
 * socket tests connect from Lua, run frames until the Lua got list holds the expected replies, and
 * read NetManager's private streamSocket by reflection to check that its send and receive threads
 * finish. The last test points HttpMessager's Post at an HttpListener that answers one path and
 * leaves the other unanswered.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A loopback game server speaking NetMsg frames: it answers each message with id + 1, the same
    /// sequence number and "echo:" + content, and closes the connection after answering "bye".
    /// </summary>
    class EchoServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which Port reads back once the listener has
        /// started.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public int Connections;

        public EchoServer()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    // Connections is incremented with Interlocked because the accept loop runs on
                    // a pool thread while the test reads the count.
                    Interlocked.Increment(ref Connections);
                    _ = Task.Run(() => Serve(client));
                }
            });
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                // A frame is a 12-byte header followed by content: a big-endian 4-byte length at
                // offset 2 counts the content plus 6, a 2-byte id sits at offset 6, and 4 bytes at
                // offset 8 travel back unchanged. For hello the length field is 11, so 5 content
                // bytes are read; echo:hello gives 16 and a 22-byte frame.
                byte[] header = new byte[12];
                while (true)
                {
                    // ReadExactly throws once the client closes, which ends Serve and disposes the
                    // client.
                    stream.ReadExactly(header);
                    byte[] content = new byte[BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(2)) - 6];
                    stream.ReadExactly(content);
                    byte[] reply = Encoding.UTF8.GetBytes("echo:" + Encoding.UTF8.GetString(content));
                    byte[] frame = new byte[12 + reply.Length];
                    BinaryPrimitives.WriteInt16BigEndian(frame, 9253);
                    BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(2), reply.Length + 6);
                    // The id comes back one higher, so 100 becomes 101, the id that Handler
                    // registers.
                    BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(6), (short)(BinaryPrimitives.ReadInt16BigEndian(header.AsSpan(6)) + 1));
                    // Bytes 8 to 11 hold the sequence number, so sending 7 yields 101 7
                    // echo:hello.
                    header.AsSpan(8, 4).CopyTo(frame.AsSpan(8));
                    reply.CopyTo(frame, 12);
                    stream.Write(frame);
                    // After answering bye the server closes the connection, which the second test
                    // expects NetManager to report through its exception handler.
                    if (Encoding.UTF8.GetString(content) == "bye")
                    {
                        return;
                    }
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    public class NetworkTests
    {
        // Each message of id 101 goes to Lua's got list as "id sn content".
        const string Handler = @"
nm = Framework.NetManager.Instance
got = {}
function onReply(msg) got[#got + 1] = msg.ID .. ' ' .. msg.SeqNumber .. ' ' .. msg:GetLuaStringBuffer() end
nm:RegisterMsgHandle(101, onReply)
";

        static World Started()
        {
            World world = new World();
            world.RunUntil(() => world.Log.Contains("entry lua"));
            return world;
        }

        static int Got(World world)
        {
            return Convert.ToInt32(world.Lua("return #got"));
        }

        static StreamTcpSocket Socket()
        {
            return (StreamTcpSocket)typeof(NetManager).GetField("streamSocket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetManager.Instance);
        }

        static void AssertThreadsEnd(StreamTcpSocket socket)
        {
            foreach (string name in new[] { "sendThread", "recvThread" })
            {
                Thread thread = (Thread)typeof(StreamTcpSocket).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(socket);
                // Join with a 2-second limit fails the test instead of hanging if a thread keeps
                // running.
                Assert.True(thread.Join(2000), name + " still runs");
            }
        }

        [Fact]
        public void LuaSendsAndItsHandlerGetsTheReplyThenShutDownEndsTheThreads()
        {
            using (EchoServer server = new EchoServer())
            using (World world = Started())
            {
                // Connect is synchronous, and assert stops the script if it fails; message 100 is
                // sent with sequence number 7.
                world.Lua(Handler + "sent = 0\nnm:SetOnSendMsgCallBack(function() sent = sent + 1 end)\n"
                    + "assert(nm:Connect('127.0.0.1', " + server.Port + "))\nnm:SendMsg(100, 'hello', 7)");
                world.RunUntil(() => Got(world) == 1);
                Assert.Equal("101 7 echo:hello", world.Lua("return got[1]"));
                Assert.Equal(1, Convert.ToInt32(world.Lua("return sent")));
                StreamTcpSocket socket = Socket();
                world.Lua("nm:ShutDown()");
                AssertThreadsEnd(socket);
            }
        }

        [Fact]
        public void ServerCloseCallsTheHandlerOnceEndsTheThreadsAndItsReconnectReachesTheNewSocket()
        {
            using (EchoServer server = new EchoServer())
            using (World world = Started())
            {
                string port = server.Port.ToString();
                // The exception handler counts the error and reconnects asynchronously, sending
                // again with sequence number 9 once the connection is made.
                world.Lua(Handler + @"
errors = 0
nm:SetExceptionHandler(function(code, sn)
  errors = errors + 1
  nm:AsyncConnect('127.0.0.1', " + port + @", function(ok) nm:SendMsg(100, 'again', 9) end)
end)
assert(nm:Connect('127.0.0.1', " + port + "))\nnm:SendMsg(100, 'bye', 8)");
                // Read before the server closes, this is the first connection's socket, whose
                // threads are checked after the close.
                StreamTcpSocket closed = Socket();
                // The two replies are echo:bye with sequence number 8 and echo:again with 9.
                world.RunUntil(() => Got(world) == 2);
                AssertThreadsEnd(closed);
                // Five more frames give a second error call time to show; errors must still be 1.
                world.RunFrames(5);
                Assert.Equal(1, Convert.ToInt32(world.Lua("return errors")));
                Assert.Equal("101 9 echo:again", world.Lua("return got[2]"));
                // One connection is the first and the other is the reconnect.
                Assert.Equal(2, server.Connections);
                world.Lua("nm:ShutDown()");
            }
        }

        [Fact]
        public void UnregisteredHandlerAndRemovedObserverAreNoLongerCalled()
        {
            using (EchoServer server = new EchoServer())
            using (World world = Started())
            {
                // extra is registered and then unregistered before any reply arrives, and observer
                // removes itself during its own first call.
                world.Lua(Handler + @"
unregistered, observed = 0, 0
function extra() unregistered = unregistered + 1 end
nm:RegisterMsgHandle(101, extra)
nm:UnRegisterMsgHandle(101, extra)
function observer() observed = observed + 1; nm:RemoveNetMsgObserver(observer) end
nm:AddNetMsgObserver(observer)
assert(nm:Connect('127.0.0.1', " + server.Port + "))\nnm:SendMsg(100, 'one', 1)\nnm:SendMsg(100, 'two', 2)");
                world.RunUntil(() => Got(world) == 2);
                Assert.Equal(0, Convert.ToInt32(world.Lua("return unregistered")));
                // Two replies arrived, but the observer saw only the first.
                Assert.Equal(1, Convert.ToInt32(world.Lua("return observed")));
                world.Lua("nm:ShutDown()");
            }
        }

        [Fact]
        public void OneHttpPostIsAnsweredAndOneTimesOut()
        {
            // The probe only finds a free port and is stopped so the HttpListener can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            using (HttpListener listener = new HttpListener())
            using (World world = Started())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // /slow is never answered.
                Task.Run(async () =>
                {
                    while (true)
                    {
                        HttpListenerContext context = await listener.GetContextAsync();
                        // Only /ok is answered; /slow gets no response, so its Post ends through
                        // the timeout callback.
                        if (context.Request.Url.AbsolutePath == "/ok")
                        {
                            // The Lua table arrives as a form-encoded body, which the reply echoes
                            // after posted.
                            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("posted " + body));
                            context.Response.Close();
                        }
                    }
                });
                world.Lua(@"local http = Framework.NetManager.Instance.HttpMessager
answers = {}
http:Post('" + url + @"ok', {name = 'ann'}, function(text) answers.ok = text end, function() answers.ok = 'timed out' end)
http:Post('" + url + @"slow', {name = 'bob'}, function(text) answers.slow = text end, function() answers.slow = 'timed out' end)");
                world.RunUntil(() => world.Lua("return answers.slow") != null, 5000);
                Assert.Equal("posted name=ann", world.Lua("return answers.ok"));
                Assert.Equal("timed out", world.Lua("return answers.slow"));
            }
        }
    }
}
