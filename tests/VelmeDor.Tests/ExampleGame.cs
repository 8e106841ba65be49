/*
 * Starts the example game as a child process and speaks its TCP protocol for the tests.
 * ExampleGame launches SampleGame.dll with dotnet from the test output folder and keeps every
 * stdout line in a list guarded by a lock. Its constructor returns only once the game's port
 * accepts a connection. Tests take Mark before acting, then poll LinesSince or WaitForLine for
 * what the game printed. GameClient writes packed ATPkg frames and reads length-prefixed replies,
 * setting aside frames that arrive ahead of the one a caller is waiting for.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DalvaNor;
using velmedor_tdr;
using Xunit;

namespace VelmeDor.Tests
{
    // The example game run as a child process, as a test script meets it; ended by its pid.
    public sealed class ExampleGame : IDisposable
    {
        public readonly Process Process;
        /// <summary>
        /// The output event fills this on a thread-pool thread while the test thread reads it, so
        /// every access locks the list itself.
        /// </summary>
        readonly List<string> lines = new List<string>();

        public ExampleGame()
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "SampleGame.dll");
            info.WorkingDirectory = AppContext.BaseDirectory;
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            Process = Process.Start(info);
            // Data is null when the output stream closes, and that null is not stored.
            Process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            Process.BeginOutputReadLine();
            // Blocks until the game is listening, so no test connects before the server is up.
            WaitForPort();
        }

        // Returns once a game accepts connections on 127.0.0.1:27018.
        public static void WaitForPort()
        {
            // Tries a connection every 200 ms. The exception filter lets a SocketException through
            // once 20 seconds have passed, so a game that never listens fails the fixture instead
            // of looping forever.
            for (DateTime end = DateTime.Now.AddSeconds(20); ; Thread.Sleep(200))
            {
                try
                {
                    // Opening a client and closing it at once is the whole probe; no request is
                    // sent.
                    new GameClient().Dispose();
                    return;
                }
                catch (SocketException) when (DateTime.Now < end)
                {
                }
            }
        }

        // Lines the game printed so far; a test starts reading at the count it saw.
        public int Mark
        {
            get { lock (lines) return lines.Count; }
        }

        public List<string> LinesSince(int mark)
        {
            lock (lines) return lines.GetRange(mark, lines.Count - mark);
        }

        public bool WaitForLine(string line, int mark, int milliseconds)
        {
            // Polls every 50 ms until the deadline. The text must equal a whole printed line, and
            // only lines after mark count, so output from earlier tests can't satisfy the wait.
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(50))
            {
                if (LinesSince(mark).Contains(line))
                {
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
            if (!Process.HasExited)
            {
                // Kill(true) ends the whole process tree. WaitForExit then returns only once the
                // game has exited.
                Process.Kill(true);
            }
            Process.WaitForExit();
        }
    }

    // A test script's connection: packs requests with the DalvaNor classes and unpacks replies.
    public sealed class GameClient : IDisposable
    {
        readonly TcpClient tcp = new TcpClient();
        readonly NetworkStream stream;
        readonly List<ATPkg> early = new List<ATPkg>();

        public GameClient()
        {
            tcp.Connect("127.0.0.1", 27018);
            // A read that waits longer than 15 seconds fails instead of hanging the test when an
            // awaited frame never comes.
            tcp.ReceiveTimeout = 15000;
            stream = tcp.GetStream();
        }

        /// <summary>
        /// dwID is the header's element ID: the target of a touch or query, or the element a find
        /// searches under. It is left at 0 when the caller gives none.
        /// </summary>
        internal static ATPkg Request(ATCmd cmd, uint dwID = 0)
        {
            ATPkg pkg = new ATPkg();
            pkg.stHead.wCmd = (ushort)cmd;
            pkg.stHead.dwID = dwID;
            return pkg;
        }

        internal static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        internal static string Text(byte[] text)
        {
            // Only the first TdrTypeUtil.cstrlen(text) bytes are decoded, so anything after that
            // count in the buffer is not part of the string.
            return Encoding.UTF8.GetString(text, 0, TdrTypeUtil.cstrlen(text));
        }

        public void SendRaw(byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        internal void Send(ATPkg pkg)
        {
            SendRaw(ProtocolTests.Pack(pkg));
        }

        // Sends a request and returns its reply (wCmd + 1); frames that come first are kept for Next.
        internal ATPkg Call(ATPkg request)
        {
            Send(request);
            return Next(request.stHead.wCmd + 1);
        }

        internal ATPkg Call(ATCmd cmd, uint dwID = 0)
        {
            return Call(Request(cmd, dwID));
        }

        internal ATPkg Next(int wCmd)
        {
            // Frames already set aside are searched first, oldest first. The first one with that
            // command is removed, so it is returned only once.
            for (int i = 0; i < early.Count; i++)
            {
                if (early[i].stHead.wCmd == wCmd)
                {
                    ATPkg found = early[i];
                    early.RemoveAt(i);
                    return found;
                }
            }
            // Otherwise reads new frames and keeps every other command in early in arrival order.
            // If the awaited frame never comes, the read timeout ends the wait with a failure.
            while (true)
            {
                ATPkg pkg = Receive();
                if (pkg.stHead.wCmd == wCmd)
                {
                    return pkg;
                }
                early.Add(pkg);
            }
        }

        /// <summary>
        /// Tests check that this is empty, to show the game sent nothing besides the replies they
        /// read.
        /// </summary>
        internal List<ATPkg> Early
        {
            get { return early; }
        }

        // The next frame; throws IOException when the game closes the connection.
        internal ATPkg Receive()
        {
            byte[] head = ReadExactly(new byte[4], 0, 4);
            // This is the big-endian length of the whole frame, these four bytes included. For
            // example, 00 00 00 20 gives 32, so 28 more bytes are read.
            int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
            byte[] data = new byte[length];
            // The length stays at the start of the buffer because unpack reads the frame from its
            // first byte.
            Array.Copy(head, data, 4);
            ReadExactly(data, 4, length - 4);
            ATPkg pkg = new ATPkg();
            TdrReadBuf rbuf = new TdrReadBuf(ref data, length);
            // A frame that does not unpack fails the test here.
            Assert.Equal(TdrError.ErrorType.TDR_NO_ERROR, pkg.unpack(ref rbuf, 0));
            return pkg;
        }

        byte[] ReadExactly(byte[] buffer, int offset, int count)
        {
            // Read may return fewer bytes than asked for, so this loops. A return of 0 means the
            // game closed the socket.
            while (count > 0)
            {
                int n = stream.Read(buffer, offset, count);
                if (n == 0)
                {
                    throw new IOException("closed by the game");
                }
                offset += n;
                count -= n;
            }
            return buffer;
        }

        public void Dispose()
        {
            tcp.Close();
        }
    }
}
