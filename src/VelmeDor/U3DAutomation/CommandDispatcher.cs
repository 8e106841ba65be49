/*
 * Runs the automation command server on one background thread and links network channels to the
 * rest of the program. The thread listens on a fixed loopback port and polls the listener and
 * every registered CommandChannel about twice a second. Each received package becomes a Command on
 * a locked queue, which GetCommand drains. SendCommand routes replies back to the channel whose id
 * matches. qlocker guards the command queue and slocker guards the channel list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using DalvaNor;
using velmedor_tdr;
using UnityEngine;

namespace VelmeDor.U3DAutomation
{
    class CommandDispatcher
    {
        private static int UIAUTOMATION_SERVER_PORT = 27018;

        /// <summary>
        /// Single shared instance; the constructor is private.
        /// </summary>
        private static CommandDispatcher instance = new CommandDispatcher();
        public static CommandDispatcher INSTANCE { get { return instance; }}

        Thread thread;
        bool stopflag;

        private Queue<Command> qCommands = new Queue<Command>();
        private object qlocker = new object();

        CommandServer server = new CommandServer();
        ArrayList sockets = new ArrayList();
        private object slocker = new object();

        private CommandDispatcher()
        {

        }

        /// <summary>
        /// The handler is attached before the channel enters the list, so packages have somewhere
        /// to go once the polling thread reads from it.
        /// </summary>
        public void AddCommandChannel(CommandChannel ch)
        {
            ch.OnPackageReceived += OnPackageReceived;
            lock (slocker)
            {
                sockets.Add(ch);
            }
        }

        /// <summary>
        /// Runs on the polling thread inside the channel's OnRead. An unpack failure throws, and
        /// the poll loop then closes that channel.
        /// </summary>
        private void OnPackageReceived(int id,byte[] data,int len)
        {
            Logger.d("OnPackageReceived===");
            Command cmd = new Command();
            cmd.channelId = id;
            TdrReadBuf rbuf = new TdrReadBuf(ref data, len);
            TdrError.ErrorType ret = cmd.pkg.unpack(ref rbuf, 0);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                throw new Exception("unpack fail. " + ret);
            }
            Logger.d("command = " + cmd.pkg.stHead.wCmd);
            // quit
            if (cmd.pkg.stHead.wCmd == 177)
            {
                Logger.d("Game Quit.");
                CloseAll();
                Logger.d("server is closed.");
                System.Environment.Exit(0);
                stopflag = true;
                return;
            }

            // handling command
            lock (qlocker)
            {
                qCommands.Enqueue(cmd);
            }
        }

        /// <summary>
        /// Called after a channel is dropped. It queues a Command with wCmd 127 and the dead
        /// channel's id, which consumers of GetCommand then receive.
        /// </summary>
        private void RemoveCommandAt(int channelid)
        {
            lock (qlocker)
            {
                Command cmd = new Command();
                cmd.channelId = channelid;
                cmd.pkg.stHead.wCmd = 127;
                qCommands.Enqueue(cmd);
            }
        }

        private void ThreadProc()
        {
            while (!stopflag)
            {
                try
                {
                    // A failed Create is handled as the port being held by another instance. That
                    // instance is sent a 177 package over a short-lived connection, and the loop
                    // waits one second and tries again.
                    if (!server.Create(UIAUTOMATION_SERVER_PORT, 5))
                    {
                        // port is used!!!
                        // close game
                        try
                        {
                            Logger.d("try to connect prev game:" + UIAUTOMATION_SERVER_PORT);
                            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                            s.Connect(new IPEndPoint(IPAddress.Loopback, UIAUTOMATION_SERVER_PORT));
                            Logger.d("connect prev game ok.");

                            byte[] data = new byte[4096];
                            ATPkg pkginfo = new ATPkg();
                            pkginfo.construct();
                            pkginfo.stHead.wCmd = 177;
                            TdrWriteBuf stOutBuf = new TdrWriteBuf(ref data, data.Length);
                            TdrError.ErrorType ret = pkginfo.pack(ref stOutBuf, 0);
                            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                            {
                                throw new Exception("pack fail. " + ret);
                            }
                            AsyncSocket.Send(s, data, stOutBuf.getUsedSize());
                            Logger.d("notify prev game ok.");
                        }
                        catch (Exception e)
                        {
                            Logger.e("exception happen when notify prev game exit." + e.Message);
                        }
                        Thread.Sleep(1000);
                        continue;
                    }
                    // Each pass polls the listener, then every channel, then sleeps 500 ms.
                    while (!stopflag)
                    {
                        try
                        {
                            server.CheckSocket();
                        }
                        catch (Exception e)
                        {
                            Logger.e("server exception! " + e.Message);
                            // A listener failure drops all channels and leaves the inner loop.
                            // CloseAll installs a fresh CommandServer, so the outer loop creates
                            // the listener again.
                            CloseAll();
                            break;
                        }

                        object[] sockarray = null;
                        lock (slocker)
                        {
                            // Channels are polled from a snapshot, so the list can change under
                            // slocker during polling, for example when a channel is removed below.
                            sockarray = sockets.ToArray();
                        }
                        foreach (object socket in sockarray)
                        {
                            CommandChannel ch = (CommandChannel)socket;
                            try
                            {
                                ch.CheckSocket();
                            }
                            catch (Exception e)
                            {
                                // Any exception from a channel, such as a closed peer or a bad
                                // package, drops only that channel and reports it through
                                // RemoveCommandAt.
                                ch.Close();
                                lock(slocker)
                                {
                                    sockets.Remove(socket);
                                }
                                RemoveCommandAt(ch.ID);
                                Logger.d(e.Message);
                            }
                        }
                        Thread.Sleep(500);
                    }
                }
                catch (Exception e)
                {
                    Logger.d(e.Message);
                }
            }
        }

        /// <summary>
        /// Non-blocking: returns null when nothing is queued.
        /// </summary>
        public Command GetCommand()
        {
            lock (qlocker)
            {
                if (qCommands.Count == 0)
                {
                    return null;
                }
                return qCommands.Dequeue();
            }
        }

        /// <summary>
        /// Only queues the command on the matching channel. The write happens later, on the polling
        /// thread, during that channel's OnIdle. If no channel has that id, the command is logged
        /// and dropped.
        /// </summary>
        public void SendCommand(Command cmd)
        {
            lock (slocker)
            {
                foreach (object obj in sockets)
                {
                    CommandChannel ch = (CommandChannel)obj;
                    if (cmd.channelId == ch.ID)
                    {
                        ch.Enqueue(cmd);
                        return;
                    }
                }
                Logger.e("response is thrown away: " + cmd.pkg.stHead.wCmd);
            }
        }

        /// <summary>
        /// Starts the thread at most once; later calls return as soon as they see thread is set.
        /// </summary>
        public void Start()
        {
            try
            {
                if (thread != null)
                {
                    return;
                }
                thread = new Thread(ThreadProc);
                thread.Start();
            }
            catch (Exception e)
            {
                Logger.d(e.Message);
            }
        }

        /// <summary>
        /// Closes the listener and every channel under slocker. It is called both after a listener
        /// failure and on a 177 package, and leaves a fresh unopened CommandServer behind.
        /// </summary>
        public void CloseAll()
        {
            server.Close();
            server = new CommandServer();
            lock (slocker)
            {
                foreach (object obj in sockets)
                {
                    CommandChannel ch = (CommandChannel)obj;
                    ch.Close();
                }
                sockets.Clear();
            }
        }
    }
}
