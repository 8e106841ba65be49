/*
 * Wraps a non-blocking TCP socket that is driven by polling. CheckSocket checks readability,
 * writability and error state with zero timeouts and calls the matching virtual OnRead, OnSend or
 * OnError handler, or OnIdle when nothing fired. Send writes directly when nothing is pending;
 * otherwise it parks the unsent rest in a queue, which OnSend drains on later writable polls.
 * selectRead, selectSend and selectError decide which conditions are polled, and Send, OnSend and
 * CheckSocket all share them. Subclasses supply the reading and idle work.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;

namespace VelmeDor.U3DAutomation
{
    class AsyncSocket
    {
        /// <summary>
        /// Null until Create succeeds or a subclass assigns it, and set back to null by Close.
        /// </summary>
        protected Socket s;
        /// <summary>
        /// Read and error polling are on by default. Send polling is switched on only while queued
        /// data exists.
        /// </summary>
        protected bool selectSend;
        protected bool selectRead = true;
        protected bool selectError = true;
        /// <summary>
        /// Holds unsent tails in write order. Only the head block can be partly sent.
        /// </summary>
        Queue<SendBlock> sendList = new Queue<SendBlock>();

        public AsyncSocket()
        {
        }

        /// <summary>
        /// Binds to loopback only. On any failure the half-made socket is closed, the message is
        /// logged, and false is returned with s left null.
        /// </summary>
        public bool Create(int port, int backlog)
        {
            try
            {
                s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                s.Bind(new IPEndPoint(IPAddress.Loopback, port));
                s.Listen(backlog);
                return true;
            }
            catch (Exception e)
            {
                if(s != null)
                {
                    try
                    {
                        s.Close();
                        s = null;
                    }
                    catch (Exception)
                    {
                    }
                }
                Logger.d(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Blocking helper for a socket that is not owned by an instance. It loops from offset 0,
        /// advancing by each partial count until all size bytes are written.
        /// </summary>
        public static void Send(Socket s, byte[] data, int size)
        {
            int send = 0;
            do
            {
                int result = s.Send(data, send, size - send, SocketFlags.None);
                if (result <= 0)
                {
                    Logger.e("send return negative!!!");
                }
                send += result;
                if (send == size)
                {
                    return;
                }
            } while (send < size);
        }

        /// <summary>
        /// If anything is already queued, the whole buffer is appended unsent (send stays 0), so
        /// bytes keep their order. Otherwise it writes until done. A WouldBlock part-way leaves
        /// send at the count already written, and the rest is queued: size 1000 with 600 written
        /// queues offset 600, size 400.
        /// </summary>
        public void Send(byte[] data, int size)
        {
            int send = 0;
            bool need_wait = false;
            try
            {
                if (sendList.Count > 0)
                {
                    need_wait = true;
                    selectSend = true;
                }
                else
                {
                    do
                    {
                        int result = s.Send(data, send, size - send, SocketFlags.None);
                        send += result;
                        if (send == size)
                        {
                            return;
                        }
                    } while (send < size);
                }
            }
            catch (SocketException e)
            {
                if (e.SocketErrorCode == SocketError.WouldBlock)
                {
                    need_wait = true;
                }
                Logger.d(e.Message);
            }
            catch (Exception e)
            {
                Logger.d(e.Message);
            }

            // Any failure other than WouldBlock ends the connection here instead of queuing.
            if (!need_wait)
            {
                s.Close();
                return;
            }

            SendBlock sb = new SendBlock();
            sb.data = data;
            sb.offset = send;
            sb.size = size - send;
            sendList.Enqueue(sb);
            selectSend = true;
        }

        public virtual void OnRead()
        {
            throw new NotSupportedException();
        }
        public virtual void OnSend()
        {
            try
            {
                // SendBlock is a class, so offset and size changes on the peeked block persist
                // when a WouldBlock stops the loop. The next call resumes from there.
                while (sendList.Count != 0)
                {
                    SendBlock sb = sendList.Peek();
                    do
                    {
                        int result = s.Send(sb.data, sb.offset, sb.size, SocketFlags.None);
                        sb.offset += result;
                        sb.size -= result;
                    } while (sb.size != 0);
                    sendList.Dequeue();
                }
            }
            catch (SocketException e)
            {
                // The socket is not ready yet, so the queue is kept and selectSend stays on;
                // CheckSocket then retries on a later pass.
                if (e.SocketErrorCode == SocketError.WouldBlock)
                {
                    return;
                }
                throw e;
            }
            // Reached only after the queue is empty.
            selectSend = false;
        }
        public virtual void OnError()
        {
            // Unless overridden, an error condition surfaces as an exception out of CheckSocket.
            throw new Exception();
        }
        public virtual void OnIdle()
        {
        }

        public void Close()
        {
            try
            {
                if (s != null)
                {
                    s.Close();
                    s = null;
                }
            }
            catch (Exception)
            {
                s = null;
            }
        }

        /// <summary>
        /// s must be set before calling. Every poll uses a zero timeout, so the call never waits.
        /// OnIdle runs only when none of the enabled conditions fired in this pass.
        /// </summary>
        public void CheckSocket()
        {
            s.Blocking = false;
            bool idle = true;
            if (selectRead && s.Poll(0, SelectMode.SelectRead))
            {
                OnRead();
                idle = false;
            }
            if (selectSend && s.Poll(0, SelectMode.SelectWrite))
            {
                OnSend();
                idle = false;
            }
            if (selectError && s.Poll(0, SelectMode.SelectError))
            {
                OnError();
                idle = false;
            }
            if (idle)
            {
                OnIdle();
            }
        }

        private class SendBlock
        {
            public byte[] data;
            public int offset;
            public int size;
        }
    }
}
