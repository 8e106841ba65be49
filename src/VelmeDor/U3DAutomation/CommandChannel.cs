/*
 * Serves one accepted TCP connection as a framed command channel. OnRead runs when the socket is
 * readable; it assembles length-prefixed packages in a reusable buffer and passes each complete
 * one to OnPackageReceived with the channel id. Any thread can queue outgoing Commands through
 * Enqueue, under qoutlocker. OnIdle packs and writes one of them per call, so replies go out only
 * in polling passes where nothing else fired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using DalvaNor;
using velmedor_tdr;
using UnityEngine;

namespace VelmeDor.U3DAutomation
{
    class CommandChannel : AsyncSocket
    {
        public delegate void PackageReceived(int id, byte[] data, int length);
        private Queue<Command> qOutCommands = new Queue<Command>();
        private object qoutlocker = new object();

        private static int PKG_SIZE = 4096;
        private byte[] recvdata;
        private int recvsize;
        private int pkglength;

        /// <summary>
        /// Shared counter that is incremented before use, so the first channel gets id 2 and the
        /// next gets 3.
        /// </summary>
        private static int channelid = 1;
        private int id;
        public int ID { get { return id; } }

        public PackageReceived OnPackageReceived;

        public CommandChannel(Socket s)
        {
            this.s = s;
            channelid++;
            id = channelid;
        }
        public void OnReceivedPackage(byte[] data,int len)
        {
            Logger.d("receive a package.");
            if (OnPackageReceived != null)
            {
                OnPackageReceived(id, data, len);
            }
        }

        public void Enqueue(Command cmd)
        {
            lock(qoutlocker)
            {
                qOutCommands.Enqueue(cmd);
            }
        }

        public override void OnIdle()
        {
            lock (qoutlocker)
            {
                if (qOutCommands.Count == 0)
                {
                    return;
                }
                Command cmd = qOutCommands.Dequeue();
                // Packs into a 200000-byte scratch buffer and sends only the used part. A pack
                // failure throws out of CheckSocket.
                byte[] data = new byte[200000];
                TdrWriteBuf stOutBuf = new TdrWriteBuf(ref data, data.Length);
                TdrError.ErrorType ret = cmd.pkg.pack(ref stOutBuf, 0);
                if (ret != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    throw new Exception("pack fail. " + ret);
                }
                Send(data, stOutBuf.getUsedSize());
            }
        }

        /// <summary>
        /// Reads at most one chunk per call. The first four bytes are a big-endian length that
        /// counts the whole package, prefix included; the rest is read into the same buffer after
        /// them. For example, a prefix of 100 reads 96 more bytes and delivers 100 bytes starting
        /// with the prefix.
        /// </summary>
        public override void OnRead()
        {
            if (recvdata == null)
            {
                recvdata = new byte[PKG_SIZE];
                recvsize = 0;
                pkglength = 0;
            }
            if (recvsize < 4)
            {
                int result = s.Receive(recvdata, recvsize, 4 - recvsize, SocketFlags.None);
                if (result > 0)
                {
                    recvsize += result;
                    if (recvsize == 4)
                    {
                        int length = BitConverter.ToInt32(recvdata, 0);
                        pkglength = IPAddress.NetworkToHostOrder(length);
                        // A length above 4096 throws, which ends this connection.
                        if (pkglength > PKG_SIZE)
                        {
                            throw new Exception("package too long: " + pkglength);
                        }
                    }
                }
                else if (result == 0)
                {
                    // A zero-byte read means the peer closed. It becomes an exception, so the
                    // caller tears the channel down.
                    throw new SocketException((int)SocketError.ConnectionAborted);
                }
            }
            else
            {
                int result = s.Receive(recvdata, recvsize, pkglength - recvsize, SocketFlags.None);
                if (result > 0)
                {
                    recvsize += result;
                    if (recvsize == pkglength)
                    {
                        // Handlers receive recvdata itself, which the next package overwrites, so
                        // they must finish with it before returning.
                        OnReceivedPackage(recvdata, pkglength);
                        recvsize = 0;
                        pkglength = 0;
                    }
                }
                else if (result == 0)
                {
                    throw new SocketException((int)SocketError.ConnectionAborted);
                }
            }
        }

    }
}
