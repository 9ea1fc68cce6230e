/*
 * Talks Modbus to one slave device either as RTU frames over a serial port or as MBAP-framed
 * requests over TCP, with only one transport held at a time because opening one closes the other.
 * ScriptModbusOpen parses a connection string and calls Open or OpenTcp, which also set OverTcp
 * and through it the static offset dx that Arr2Short uses. Each request method builds a frame with
 * BuildMessage or BuildMessage2, sends it with Write, waits 10 ms, collects the reply in
 * waitSlaveAnswer and validates it with CheckResponse. Results are reported as text in
 * ModbusStatus. Requests return the reply bytes, an empty array for no answer, a CRC mismatch or a
 * detected exception reply, and null when an exception escapes. ReadRegisters,
 * WriteSingleRegister, WriteMultiRegisters and WriteCoil serialize on mb_Lock, while sendRequest
 * and writeRequest6 take no lock.
 */
using System;
using System.Net.Sockets;
using System.IO.Ports;
using System.Threading;

namespace ARM
{
    public class ScriptModbus
    {
        public SerialPort sp;
        public string ModbusStatus;
        public bool WaitResponse = false;
        private bool overTcp = false;
        private System.Net.Sockets.TcpClient tcp;
        private bool tcpConnect = false;
        public bool terminated;
        public bool isData;
        public byte data1;
        /// <summary>
        /// The setter also changes the static dx, so it affects Arr2Short for every instance. 9 is
        /// the first data byte of a TCP read reply (7 MBAP bytes, function, byte count), and 3 is
        /// the first data byte of an RTU reply (address, function, byte count).
        /// </summary>
        public bool OverTcp { get { return overTcp; } set { overTcp = value; if (value) dx = 9; else dx = 3; } }
        /// <summary>
        /// Held by ReadRegisters, WriteSingleRegister, WriteMultiRegisters and WriteCoil so that
        /// one request and its reply are not interleaved with another request from those methods.
        /// </summary>
        private readonly object mb_Lock = new object();

        /// <summary>
        /// Accepts "address[:port]" for TCP, with port 502 by default, or "port[:speed[:DPS]]" for
        /// serial, for example "COM3:19200:8E1" giving 19200 baud, 8 data bits, even parity and one
        /// stop bit. The whole string is upper-cased first, the port name included.
        /// </summary>
        public bool ScriptModbusOpen(string connectParams)
        {
            bool rss = false;

            try
            {
                string[] p = connectParams.ToUpper().Split(':');
                if (p.Length >= 1)
                {
                    if (IsIpAddress(p[0]))
                        rss = OpenTcp(p[0], p.Length > 1 ? int.Parse(p[1]) : 502);
                    else
                    {
                        // The speed defaults to 9600. A non-numeric field throws, which the catch
                        // below turns into a false result.
                        int speed = p.Length > 1 ? int.Parse(p[1]) : 9600;
                        // The number of data bits is the first character of the third field only.
                        int databits = p.Length > 2 ? int.Parse(p[2].Substring(0, 1)) : 8;
                        // The third field is upper-cased and must have at least three characters.
                        // 'N' selects no parity, 'O' odd parity and any other letter even parity. A
                        // stop-bit digit other than '1' gives two stop bits.
                        Parity parity = p.Length > 2 ? p[2][1] == 'N' ? Parity.None : p[2][1] == 'O' ? Parity.Odd : Parity.Even : Parity.None;
                        StopBits stopbits = p.Length > 2 ? (p[2][2] == '1' ? StopBits.One : StopBits.Two) : StopBits.One;
                        rss = this.Open(p[0], speed, databits, parity, stopbits);
                    }
                }
                else
                    rss = this.Open("COM1", 9600, 8, Parity.None, StopBits.One);
            }
            catch
            {
                // Any parse or index error closes whichever transport is currently held before
                // reporting failure.
                Close();
                rss = false;
            }
            return rss;
        }

        /// <summary>
        /// Only literal IP addresses go to TCP. A host name fails TryParse and is treated as a
        /// serial port name.
        /// </summary>
        private bool IsIpAddress(string s)
        {
            System.Net.IPAddress address;
            if (System.Net.IPAddress.TryParse(s, out address))
                return true;
            return false;
        }

        /// <summary>
        /// Drops any TCP client first. If the serial port is already open, the new settings are not
        /// applied and the call returns true with an empty status.
        /// </summary>
        public bool Open(string portName, int baudRate, int databits, Parity parity, StopBits stopBits)
        {
            if (tcp!=null)
            {
                Close();
                tcp = null;
            }

            if (sp == null)
            {
                sp = new SerialPort();
            }

            if (!sp.IsOpen)
            {
                //Set our serial port values
                sp.PortName = portName;
                sp.BaudRate = baudRate;
                sp.DataBits = databits;
                sp.Parity = parity;
                sp.StopBits = stopBits;
                // A read that waits longer than 1000 ms throws TimeoutException. readEx and
                // waitSlaveAnswer catch it, and that is how they detect the end of an RTU reply.
                sp.ReadTimeout = 1000;
                sp.WriteTimeout = 1000;
                try
                {
                    sp.Open();
                    // OverTcp is switched to false, and dx reset to 3, only after the port has
                    // really opened.
                    OverTcp = false;
                }
                catch (Exception e)
                {
                    ModbusStatus = "Error opening " + portName + ": " + e.Message;
                    return false;
                }
                ModbusStatus = portName + " opened successfully";
                return true;
            }
            ModbusStatus = "";
            return true;
        }

        /// <summary>
        /// The client is created once, and again after a failed connect, with 500 ms send and
        /// receive timeouts. A call made while already connected returns true without checking
        /// Addr or port.
        /// </summary>
        public bool OpenTcp(string Addr, int port)
        {
            if (sp!=null)
            {
                sp.Close();
                sp = null;
            }

            if (tcp == null)
            {
                tcp = new TcpClient();
                tcp.ReceiveTimeout = 500;
                tcp.SendTimeout = 500;
                // OverTcp becomes true as soon as a client is created, before the connect
                // succeeds. After a failed connect IsOpen still reports false, because it reads
                // tcpConnect.
                OverTcp = true;
            }

            if (!tcpConnect)
            {
                try
                {
                    IAsyncResult result = tcp.BeginConnect(Addr, port, null, null);
                    // BeginConnect with a wait gives the connect attempt a 2 s limit. On timeout
                    // the exception is caught, the client is discarded and tcpConnect stays false.
                    if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2)))
                        throw new Exception("Failed to connect.");
                    // tcpConnect is taken from the socket state once the wait completes. A false
                    // value is handled below like a failure.
                    tcpConnect = tcp.Connected;
                }
                catch (Exception e)
                {
                    ModbusStatus = "Error opening " + Addr + ":" + port.ToString() + " " +  e.Message;
                    tcp.Close();
                    tcp = null;
                    return false;
                }
                if (tcpConnect)
                    ModbusStatus = Addr + ":" + port.ToString() + " opened successfully";
                else
                {
                    ModbusStatus = Addr + ":" + port.ToString() + " open error";
                    tcp.Close();
                    tcp = null;
                }
                return tcpConnect;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when an open serial port was closed without error. The SerialPort
        /// object is kept so that Open can reuse it. The TCP branch always falls through to false,
        /// even after a successful close.
        /// </summary>
        public bool Close()
        {
            if (sp != null)
            {
                if (sp.IsOpen)
                {
                    try
                    {
                        sp.Close();
                    }
                    catch (Exception e)
                    {
                        ModbusStatus = "Error closing " + sp.PortName + ": " + e.Message;
                        return false;
                    }
                    ModbusStatus = sp.PortName + " closed successfully";
                    return true;
                }
                ModbusStatus = sp.PortName + " is not open";
                return false;
            }
            else if (tcp != null)
            {
                try
                {
                    // Errors while closing are ignored, so the TCP state is always reset and a
                    // later OpenTcp starts from a new client.
                    tcp.GetStream().Close();
                    tcp.Close();
                }
                catch { }
                tcpConnect = false;
                tcp = null;
            }
            return false;
        }

        /// <summary>
        /// Over TCP this reports the flag set by OpenTcp and cleared by Close, not the live socket
        /// state.
        /// </summary>
        public bool IsOpen()
        {
            if (OverTcp)
                return tcpConnect;

            if (sp != null)
                return sp.IsOpen;
            return false;
        }

        /// <summary>
        /// Computes the Modbus CRC-16 (initial value 0xFFFF, reflected polynomial 0xA001) over the
        /// first len - 2 bytes, leaving out the two trailing CRC slots. The low byte is stored in
        /// CRC[0] and the high byte in CRC[1], matching the RTU wire order. For example, 01 03 00
        /// 00 00 01 gives CRC[0] = 0x84 and CRC[1] = 0x0A.
        /// </summary>
        public void GetCRC(byte[] message, int len, ref byte[] CRC)
        {
            ushort CRCFull = 0xFFFF;// UInt16 
            byte CRCHigh = 0xFF, CRCLow = 0xFF;
            byte lastFlag;
            for (int i = 0; i < len - 2; i++)
            {
                CRCFull = (ushort)(CRCFull ^ message[i]);
                for (int j = 0; j < 8; j++)
                {
                    lastFlag = (byte)(CRCFull & 0x0001);
                    CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);
                    if (lastFlag == 1)
                        CRCFull = (ushort)(CRCFull ^ 0xA001);
                }
            }

            CRC[1] = CRCHigh = (byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = CRCLow = (byte)(CRCFull & 0xFF);
        }

        /// <summary>
        /// The MBAP transaction id is kept per instance and cycles through 1 to 0xFFFE.
        /// </summary>
        ushort tr_id = 0;
        /// <summary>
        /// Fills the 7-byte MBAP header: transaction id big-endian in bytes 0-1, protocol id 0 in
        /// bytes 2-3, length big-endian in bytes 4-5, and the unit id in byte 6. The length counts
        /// the unit id plus the PDU, so a fixed-size request passes 6.
        /// </summary>
        private void CreateTcpHeader(ref byte[] message, byte addr, ushort len)
        {
            //mbap
            tr_id++;
            if (tr_id >= 0xFFFF) tr_id = 1;
            message[0] = (byte)(tr_id >> 8);
            message[1] = (byte)(tr_id);
            message[2] = 0;
            message[3] = 0;
            message[4] = (byte)(len >> 8);
            message[5] = (byte)(len );
            message[6] = addr;
        }

        static int dx = 3;
        /// <summary>
        /// Lays out address or unit id, function, and two big-endian 16-bit fields. These fields
        /// carry start and count for reads, and register and value for single writes. The caller
        /// must size message to 12 bytes for TCP (no CRC) or 8 for RTU, where the last two bytes
        /// receive the CRC.
        /// </summary>
        private void BuildMessage(byte address, byte type, ushort start, ushort registers, ref byte[] message)
        {
            if (OverTcp)
            {
                CreateTcpHeader(ref message, address, 6);
                message[7] = type;
                message[8] = (byte)(start >> 8);
                message[9] = (byte)start;
                message[10] = (byte)(registers >> 8);
                message[11] = (byte)registers;
            }
            else
            {
                byte[] CRC = new byte[2];
                message[0] = address;
                message[1] = type;
                message[2] = (byte)(start >> 8);
                message[3] = (byte)start;
                message[4] = (byte)(registers >> 8);
                message[5] = (byte)registers;
                GetCRC(message, message.Length, ref CRC);
                message[message.Length - 2] = CRC[0];
                message[message.Length - 1] = CRC[1];
            }
        }

        /// <summary>
        /// Builds a write-multiple request: the start address, the register count, a byte count of
        /// registers * 2 truncated to one byte, then each value high byte first. The TCP length
        /// field is 7 + 2n (unit id, function, start, count, byte count, data). The buffer must be
        /// 9 + 2n bytes for RTU or 13 + 2n for TCP. For n = 2 an RTU frame is 13 bytes with the CRC
        /// at indexes 11 and 12. data must hold at least registers entries.
        /// </summary>
        private void BuildMessage2(byte address, byte type, ushort start, ushort registers, ushort[] data, ref byte[] message)
        {
            if (OverTcp)
            {
                CreateTcpHeader(ref message, address, (ushort)(7 + registers * 2));
                message[7] = type;
                message[8] = (byte)(start >> 8);
                message[9] = (byte)start;
                message[10] = (byte)(registers >> 8);
                message[11] = (byte)registers;
                message[12] = (byte)(registers * 2);
                for (int i = 0; i < registers; i++)
                {
                    message[13 + i * 2] = (byte)(data[i] >> 8);
                    message[14 + i * 2] = (byte)data[i];
                }
            }
            else
            {
                byte[] CRC = new byte[2];
                message[0] = address;
                message[1] = type;
                message[2] = (byte)(start >> 8);
                message[3] = (byte)start;
                message[4] = (byte)(registers >> 8);
                message[5] = (byte)registers;
                message[6] = (byte)(registers * 2);
                for (int i = 0; i < registers; i++)
                {
                    message[7 + i * 2] = (byte)(data[i] >> 8);
                    message[8 + i * 2] = (byte)data[i];
                }
                GetCRC(message, message.Length, ref CRC);
                message[message.Length - 2] = CRC[0];
                message[message.Length - 1] = CRC[1];
            }
        }

        /// <summary>
        /// Over TCP no CRC is present, so any reply passes. Over RTU a reply shorter than 3 bytes
        /// fails, and otherwise the last two bytes must equal the CRC computed over the rest.
        /// </summary>
        public bool CheckResponse(byte[] response, int len)
        {
            if (OverTcp)
                return true;

            if (len < 3)
                return false;

            byte[] CRC = new byte[2];
            GetCRC(response, len, ref CRC);
            if ((byte)(CRC[0]) == (byte)(response[len - 2]) && (byte)(CRC[1]) == (byte)(response[len - 1]))
                return true;
            return  false;
        }

        /// <summary>
        /// Copies bytes one at a time until a read fails or times out, or until 256 bytes are
        /// stored, so resp must hold at least 256 bytes. len is 0 when the first read already
        /// fails.
        /// </summary>
        private void GetResponse(ref byte[] resp, out int len)
        {
            byte[] b1 = readEx();
            len = 0;
            if (b1 != null)
            {
                resp[0] = b1[0];
                len++;
                do
                {
                    b1 = readEx();
                    if (b1 == null) break;
                    resp[len] = b1[0];
                    len++;
                } while ( len < 256);

                string s = "";
                for (int i = 0; i < len; i++)
                    s += resp[i].ToString("X2") + " ";
            }
        }

        /// <summary>
        /// Reads holding registers with function 3 into values, which must hold at least registers
        /// entries. Serial buffers are discarded first so that stale bytes do not prefix the reply.
        /// </summary>
        public bool SendFc3(byte address, ushort start, ushort registers, ref short[] values)
        {
            if (!IsOpen())
            {
                ModbusStatus = "Serial port not open";
                return false;
            }
            if (sp != null)
            {
                sp.DiscardOutBuffer();
                sp.DiscardInBuffer();
            }

            // 8 bytes for an RTU frame with CRC, 12 for a TCP frame with the MBAP header.
            byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
            byte[] response = new byte[256];
            BuildMessage(address, 3, start, registers, ref message);
            int resp_len;
            try
            {
                this.Write(message, 0, message.Length);                

                string s = "-> ";
                for (int i = 0; i < message.Length; i++)
                    s += message[i].ToString("X2") + " ";
                GetResponse(ref response, out resp_len);
            }
            catch (Exception e)
            {
                ModbusStatus = "Error in read event: " + e.Message;
                return false;
            }

            if (CheckResponse(response, resp_len))
            {
                // Writes at most one entry per requested register, limited to the bytes received.
                // The data offset is 3 for RTU and 9 for TCP.
                int off = OverTcp ? 9 : 3;
                // Each value is built big-endian. For example, reply bytes 0x12 0x34 give 0x1234.
                for (int i = 0; i < registers && 2 * i + off + 1 < resp_len; i++)
                {
                    values[i] = response[2 * i + off];
                    values[i] <<= 8;
                    values[i] += response[2 * i + off + 1];
                }
                ModbusStatus = "Read successful";
                return true;
            }
            else
            {
                // Any failure of CheckResponse, including a reply shorter than 3 bytes, is
                // reported with this status.
                ModbusStatus = "CRC error";
                return false;
            }
        }

        /// <summary>
        /// Returns a one-byte array, or null when nothing was read or the read threw, for example
        /// on a timeout.
        /// </summary>
        public byte[] readEx()
        {
            try
            {
                byte[] b1 = new byte[1];
                if (Read(b1, 0, 1) == 1) return b1;                    
                else return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Drains pending input. For serial, the read timeout is lowered to 100 ms so that the loop
        /// ends quickly once the line is idle, then restored. Over TCP the socket's 500 ms receive
        /// timeout ends the loop.
        /// </summary>
        public void ClearInBuffer()
        {
            byte[] b1 = new byte[1];
            int tout = 1000;
            if (sp != null)
            {
                tout = sp.ReadTimeout;
                sp.ReadTimeout = 100;
            }
            try
            {
                while (Read(b1, 0, 1) > 0) ;
            }
            catch { }
            if (sp != null)
                sp.ReadTimeout = tout;
        }

        private void BufToLog(byte[] message, bool toSlave)
        {
            string s = toSlave ? "-> " : "<- ";
            for (int i = 0; i < message.Length; i++)
                s += message[i].ToString("X2") + " ";
        }

        /// <summary>
        /// Prefers the TCP client when one exists. Send errors are only recorded in ModbusStatus
        /// and not rethrown, so callers still go on to wait for an answer.
        /// </summary>
        private void Write(byte[] buf, int offset, int len)
        {
            try
            {
                if (tcp != null)
                    tcp.Client.Send(buf, offset, len, SocketFlags.None);
                else if (sp != null)
                    sp.Write(buf, offset, len);
            } catch (Exception e) {
                ModbusStatus = "write error: " + e.Message;
            }
        }

        /// <summary>
        /// Returns 0 when no transport exists. Timeouts and socket errors propagate to the caller.
        /// </summary>
        private int Read(byte[] buf, int offset,  int len)
        {
            if (tcp != null)
                return tcp.Client.Receive(buf, offset, len, SocketFlags.None);
            else  if (sp != null)
                return sp.Read(buf, offset, len);
            return 0;
        }

        /// <summary>
        /// Maps the standard function codes to short labels, and any other code to its hexadecimal
        /// value.
        /// </summary>
        private string funcToName(byte func)
        {
            switch (func)
            {
                case 1: return "Read Coils";
                case 2: return "Read DI";
                case 3: return "Read Holding";
                case 4: return "Read Input";
                case 5: return "Write Single Coil";
                case 6: return "Write Holding";
                case 15: return "Write Multi Coils";
                case 16: return "Write Multi Holding";
                default: return "Unknown func=" +func.ToString("X2");
            }
        }

        /// <summary>
        /// The register address is offset by ModulNum * 100 and truncated to 16 bits; for example,
        /// ModulNum 2 and register 5 address register 205. A count of 0 is sent as 1.
        /// </summary>
        public byte[] ReadRegisters(byte func, byte slaveId, ushort register, ushort count, int ModulNum)
        {
            lock (mb_Lock)
            {
                byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
                register = (ushort)(ModulNum*100 + register);
                if (count == 0) count = 1;
                BuildMessage(slaveId, func, register, count, ref message);
                try
                {
                    BufToLog(message, true);
                    ModbusStatus = "";
                    this.Write(message, 0, message.Length);

                    Thread.Sleep(10);
                    byte[] response;
                    // The 10 ms pause gives the slave time to start replying before
                    // waitSlaveAnswer begins reading.
                    response = waitSlaveAnswer();

                    if (response != null)
                    {
                        BufToLog(response, false);

                        if (!OverTcp)
                        {
                            // When a serial reply of at least 12 bytes begins with the exact 8
                            // request bytes, those bytes are dropped and the remainder is treated
                            // as the reply.
                            if (response.Length >= 12)
                            {
                                bool ok = true;

                                for (int i = 0; i < 8; i++)
                                {
                                    if (response[i] != message[i])
                                    {
                                        ok = false;
                                        break;
                                    }
                                }
                                if (ok)
                                {
                                    int n = response.Length - 8;
                                    byte[] response1 = new byte[n];
                                    for (int i = 0; i < n; i++) response1[i] = response[i + 8];
                                    response = response1;
                                }
                            }
                            if (!CheckResponse(response, response.Length))
                            {
                                ModbusStatus = "CRC Error";
                                return new byte[0];
                            }
                            else
                                if (response.Length == 5 && response[1] == (func | 0x80))
                            {
                                ModbusStatus = "Slave device send error " + response[1].ToString("x2");
                                return new byte[0];
                            }
                            else
                            {
                                ModbusStatus = "Response is OK";
                                return response;
                            }
                        }
                        else if (response.Length == 9 && response[7] == (func | 0x80))
                        {
                            ModbusStatus = "Slave device send error " + response[7].ToString("x2");
                            return new byte[0];
                        }
                        else
                        {
                            ModbusStatus = "Response is OK";
                            return response;
                        }
                    }
                    else
                    {
                        ModbusStatus = "No answer";
                        return new byte[0];
                    }
                }
                catch (Exception e)
                {
                    ModbusStatus = e.Message;
                    return null;
                }
            }
        }


        /// <summary>
        /// func is chosen by the caller, and data takes the place of the count field in the frame.
        /// An RTU exception reply is detected by the high bit of the function byte and is still
        /// returned, so the caller can read the code. TCP replies are not checked for exceptions.
        /// </summary>
        public byte[] WriteSingleRegister(byte func, byte slaveId, ushort register, ushort data)
        {
            lock (mb_Lock)
            {
                byte[] message = new byte[8+ (OverTcp ? 4 : 0)];
                BuildMessage(slaveId, func, register, data, ref message);
                try
                {
                    BufToLog(message, true);
                    ModbusStatus = "";
                    Write(message, 0, message.Length);

                    Thread.Sleep(10);
                    byte[] response;
                    response = waitSlaveAnswer();

                    if (response != null)
                    {
                        BufToLog(response, false);

                        if (!OverTcp)
                        {
                            if (!CheckResponse(response, response.Length))
                            {
                                ModbusStatus = "CRC Error";
                                return new byte[0];
                            }
                            else if (response.Length == 5 && (response[1] & 0x80) == 0x80)
                            {
                                ModbusStatus = "Write error " + response[1].ToString("X2");
                                return response;
                            }
                        }

                        ModbusStatus = "Write is OK";
                        return response;
                    }
                    else
                    {
                        ModbusStatus = "No answer";
                        return  new byte[0];
                    }
                }
                catch (Exception e)
                {
                    ModbusStatus = e.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// The message is sized as 9 + 2 * count, plus 4 for TCP, to match BuildMessage2. data must
        /// hold at least count values. Only the CRC is checked, so exception replies are returned
        /// like success.
        /// </summary>
        public byte[] WriteMultiRegisters(byte func, byte slaveId, ushort register, ushort count, ushort[] data)
        {
            lock (mb_Lock)
            {
                byte[] message = new byte[9 + count * 2 + (OverTcp ? 4 : 0)];
                BuildMessage2(slaveId, func, register, count, data, ref message);
                try
                {
                    BufToLog(message, true);
                    ModbusStatus = "";
                    Write(message, 0, message.Length);

                    Thread.Sleep(10);
                    byte[] response;
                    response = waitSlaveAnswer();

                    if (response != null)
                    {
                        BufToLog(response, false);

                        if (!CheckResponse(response, response.Length))
                        {
                            ModbusStatus = "CRC Error";
                            return new byte[0];
                        }
                        ModbusStatus = "Write is OK";
                        return response;
                    }
                    else
                    {
                        ModbusStatus = "No answer";
                        return new byte[0];
                    }
                }
                catch (Exception e)
                {
                    ModbusStatus = e.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Uses function 5 with the Modbus coil values 0xFF00 for on and 0x0000 for off.
        /// </summary>
        public byte[] WriteCoil(byte slaveId, ushort register, bool isON)
        {
            lock (mb_Lock)
            {
                byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
                ushort data;
                if (isON) data = 0xFF00; else data = 0x0000;
                BuildMessage(slaveId, 5, register, data, ref message);
                try
                {
                    BufToLog(message, true);
                    ModbusStatus = "";
                    Write(message, 0, message.Length);

                    Thread.Sleep(10);
                    byte[] response;
                    response = waitSlaveAnswer();

                    if (response != null)
                    {
                        BufToLog(response, false);
                        if (!CheckResponse(response, response.Length))
                        {
                            ModbusStatus = "CRC Error";
                            return new byte[0];
                        }
                        ModbusStatus = "Write is OK";
                        return response;
                    }
                    else
                    {
                        ModbusStatus = "No answer";
                        return new byte[0];
                    }
                }
                catch (Exception e)
                {
                    ModbusStatus = e.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Over TCP, reads the 6-byte MBAP prefix and then as many bytes as byte 5, the low byte of
        /// the length field. Over RTU there is no length, so bytes are read one at a time until a
        /// read throws, usually on the serial timeout, or until 262 bytes are stored. Every RTU
        /// reply therefore costs at least one read timeout. The result is a trimmed copy, or null
        /// when nothing arrived.
        /// </summary>
        private byte[] waitSlaveAnswer()
        {
            if (!IsOpen())
            {
                ModbusStatus = "Port is not open";
                return null;
            }

            byte[] b = new byte[262];
            byte[] b1 = new byte[1];
            int n = 0;
            try
            {
                if (OverTcp)
                {
                    n += Read(b, 0, 6);
                    n += Read(b, 6, b[5]);
                }
                else
                {
                    do
                    {
                        n += Read(b1, 0, 1);
                        b[n - 1] = b1[0];
                    } while (n < b.Length);
                }
            }
            catch { }

            if (n > 0)
            {
                byte[] b2 = new byte[n];
                for (int i = 0; i < n; i++) b2[i] = b[i];
                return b2;
            }
            return null;

        }

        /// <summary>
        /// Works like ReadRegisters but takes no lock, applies no module offset and does no echo
        /// stripping.
        /// </summary>
        public byte[] sendRequest(byte slaveId, ushort register, ushort count, byte func)
        {
            byte[] message = new byte[8 + (OverTcp ? 4 : 0)];

            if (count == 0)
                count = 1;

            BuildMessage(slaveId, func, register, count, ref message);
            try
            {
                BufToLog(message, true);
                ModbusStatus = "";
                Write(message, 0, message.Length);

                Thread.Sleep(10);
                byte[] response;
                response = waitSlaveAnswer();

                if (response != null)
                {
                    BufToLog(response, false);

                    if (!CheckResponse(response, response.Length))
                    {
                        ModbusStatus = "CRC Error";
                        return new byte[0];
                    }
                    if (!OverTcp && response.Length == 5 && response[1] == (func | 0x80))
                    {
                        ModbusStatus = "Slave device send error " + response[1].ToString("x2");
                        return new byte[0];
                    }
                    ModbusStatus = "Response is OK";
                    return response;
                }
                else
                {
                    ModbusStatus = "No answer";
                    return new byte[0];
                }
            }
            catch (Exception e)
            {
                ModbusStatus = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Writes one holding register with function 6, taking no lock. Exception replies are
        /// recognized only over RTU.
        /// </summary>
        public byte[] writeRequest6(byte slaveId, ushort register, ushort data)
        {
            byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
            
            BuildMessage(slaveId, 6, register, data, ref message);
            try
            {
                BufToLog(message, true);
                ModbusStatus = "";
                Write(message, 0, message.Length);

                Thread.Sleep(10);
                byte[] response;
                response = waitSlaveAnswer();

                if (response != null)
                {
                    BufToLog(response, false);

                    if (!CheckResponse(response, response.Length))
                    {
                        ModbusStatus = "CRC Error";
                        return new byte[0];
                    }
                    if (!OverTcp && response.Length == 5 && response[1] == (6 | 0x80))
                    {
                        ModbusStatus = "Slave device send error " + response[1].ToString("x2");
                        return new byte[0];
                    }
                    ModbusStatus = "Write is OK";
                    return response;
                }
                else
                {
                    ModbusStatus = "No answer";
                    return new byte[0];
                }
            }
            catch (Exception e)
            {
                ModbusStatus = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Reads a big-endian 16-bit value at start + dx, where dx depends on the transport last
        /// selected by any instance. With the RTU reply 01 03 04 12 34 56 78 plus CRC, start 0
        /// gives 0x1234 and start 2 gives 0x5678. It returns 0 when the second byte would lie
        /// beyond arr.
        /// </summary>
        public static UInt16 Arr2Short(byte[] arr, int start)
        {
            if (arr.Length <= start + dx + 1) return 0;
            return (UInt16)((arr[start+dx] << 8) + arr[start + dx + 1]);
        }
    }
}
