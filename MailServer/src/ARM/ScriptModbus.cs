/*
 * Talks Modbus to a slave device either over a serial line in RTU framing with a CRC-16 trailer or
 * over TCP with a 7-byte MBAP header and no CRC. ScriptModbusOpen parses a connection string and
 * opens one transport, closing the other. OverTcp records which framing is active and also sets
 * the static dx offset used by Arr2Short. Request methods build a frame with BuildMessage or
 * BuildMessage2, send it through Write, collect the reply via waitSlaveAnswer or GetResponse,
 * validate it with CheckResponse and report the outcome in ModbusStatus. ReadRegisters,
 * WriteSingleRegister, WriteMultiRegisters and WriteCoil hold mb_Lock for the whole exchange;
 * sendRequest and writeRequest6 do the same steps without it.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net;
using Common;

namespace ARM
{
    public class ScriptModbus
    {
        /// <summary>
        /// Serializes request/reply exchanges in the locked methods. The port or socket is shared,
        /// so without it another thread's request could be written while a reply is being read.
        /// </summary>
        readonly object mb_Lock = new object();

        public SerialPort sp;
        public string ModbusStatus;
        public bool WaitResponse = false;

        /// <summary>
        /// Byte offset of the first data byte in a read reply: 3 for RTU (address, function, byte
        /// count) and 9 for TCP (7-byte header, function, byte count). Being static, it follows the
        /// last OverTcp assignment made on any instance.
        /// </summary>
        private static int dx = 3;

        private bool overTcp;
        private TcpClient tcp;
        private bool tcpConnect;
        /// <summary>
        /// MBAP transaction id, advanced once per TCP frame built.
        /// </summary>
        private ushort tr_id;

        public bool terminated;
        public bool isData;
        public byte data1;

        /// <summary>
        /// Setting this switches both the framing used by BuildMessage, BuildMessage2 and
        /// CheckResponse and the shared dx offset.
        /// </summary>
        public Boolean OverTcp
        {
            get { return overTcp; }
            set
            {
                overTcp = value;

                if (value)
                {
                    dx = 9;
                }
                else
                {
                    dx = 3;
                }
            }
        }

        /// <summary>
        /// Accepts either an IP address optionally followed by ':port' (default 502), or
        /// 'PORT:speed:DPS' such as 'COM3:19200:8E1', read as COM3, 19200 baud, 8 data bits, Even
        /// parity and one stop bit. Text is upper-cased first. Parity letter N is None, O is Odd
        /// and any other letter Even; stop-bit digit '1' is One and anything else Two. Missing
        /// fields default to 9600, 8, None and One. A malformed number or a third field shorter
        /// than three characters throws, and the catch closes the port and returns false.
        /// </summary>
        public bool ScriptModbusOpen(string connectParams)
        {
            try
            {
                var param = connectParams.ToUpper().Split(':');
                if (param.Length == 0)
                {
                    return Open("COM1", 9600, 8, Parity.None, StopBits.One);
                }

                if (IsIpAddress(param[0]))
                {
                    return OpenTcp(param[0], param.Length > 1 ? int.Parse(param[1]) : 502);
                }
                int portSpeed = param.Length > 1 ? int.Parse(param[1]) : 9600;
                int bits = param.Length > 2 ? int.Parse(param[2].Substring(0, 1)) : 8;
                Parity parity = param.Length > 2 ? param[2][1] == 'N' ? Parity.None : param[2][1] == 'O' ? Parity.Odd : Parity.Even : Parity.None;

                StopBits sbits = param.Length > 2 ? param[2][2] == '1' ? StopBits.One : StopBits.Two : StopBits.One;

                return Open(param[0], portSpeed, bits, parity, sbits);
            }
            catch
            {
                Close();
                return false;
            }
        }

        bool IsIpAddress(string s)
        {
            IPAddress result;
            return IPAddress.TryParse(s, out result);
        }

        /// <summary>
        /// Drops any TCP client, then configures and opens the serial port with 1 s read and write
        /// timeouts. If the port is already open, its settings are left unchanged and true is
        /// returned with an empty status. OverTcp is cleared only after a successful open.
        /// </summary>
        public bool Open(string portName, int baudRate, int databits, Parity parity, StopBits stopBits)
        {
            if (tcp != null)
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
                sp.PortName = portName;
                sp.BaudRate = baudRate;
                sp.DataBits = databits;
                sp.Parity = parity;
                sp.StopBits = stopBits;
                sp.ReadTimeout = 1000;
                sp.WriteTimeout = 1000;

                try
                {
                    sp.Open();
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
        /// Closes any serial port, then connects once; the 500 ms send and receive timeouts apply
        /// to later reads and writes. When already connected it returns true without reconnecting,
        /// even for a different address or port.
        /// </summary>
        public bool OpenTcp(string Addr, int port)
        {
            if (sp != null)
            {
                sp.Close();
                sp = null;
            }

            if (tcp == null)
            {
                tcp = new TcpClient();
                tcp.ReceiveTimeout = 500;
                tcp.SendTimeout = 500;
                OverTcp = true;
            }
            if (!tcpConnect)
            {
                try
                {
                    // BeginConnect is bounded by a 2 s wait. On timeout the client is
                    // discarded and tcpConnect stays false.
                    if (!tcp.BeginConnect(Addr, port, null, null).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2)))
                    {
                        throw new Exception("Failed to connect.");
                    }

                    // Connected can still be false after the wait completes. That case is reported
                    // as an open error, and the client is discarded below.
                    tcpConnect = tcp.Connected;
                }
                catch (Exception e)
                {
                    ModbusStatus = "Error opening " + Addr + ":" + port + " " + e.Message;
                    tcp.Close();
                    tcp = null;
                    return false;
                }
                ModbusStatus = tcpConnect ? Addr + ":" + port + " opened successfully" : Addr + ":" + port + " open error";
                if (!tcpConnect)
                {
                    tcp.Close();
                    tcp = null;
                }
                return tcpConnect;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when an open serial port was closed; the TCP branch always returns
        /// false after closing. The serial object itself is kept for reuse by Open. While sp
        /// exists, the TCP client is not touched.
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
            if (tcp != null)
            {
                try
                {
                    tcp.GetStream().Close();
                    tcp.Close();
                }
                catch
                {
                }
                tcpConnect = false;
                tcp = null;
                return false;
            }
            return false;
        }

        /// <summary>
        /// OverTcp decides which transport is checked, so it must match the one last opened.
        /// </summary>
        public bool IsOpen()
        {
            return OverTcp ? tcpConnect : sp != null && sp.IsOpen;
        }

        /// <summary>
        /// Modbus CRC-16: start at 0xFFFF and XOR each byte in. Then shift right eight times,
        /// XOR-ing 0xA001 whenever the bit shifted out was 1. Only the first len - 2 bytes are
        /// covered, since the last two are the CRC slot. CRC[0] gets the low byte and CRC[1] the
        /// high byte, the order in which RTU frames send them.
        /// </summary>
        public void GetCRC(byte[] message, int len, ref byte[] CRC)
        {
            ushort CRCFull = 0xFFFF;
            byte CRCLSB = 0xFF;
            byte CRCMSB = 0xFF;
            for (int i = 0; i < len - 2; i++)
            {
                CRCFull = (ushort)(CRCFull ^ message[i]);
                for (int j = 0; j < 8; j++)
                {
                    ushort carryflag = (ushort)(CRCFull & 0x0001);
                    CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);
                    if (carryflag == 1)
                    {
                        CRCFull = (ushort)(CRCFull ^ 0xA001);
                    }
                }
            }
            CRC[1] = CRCMSB = (byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = CRCLSB = (byte)(CRCFull & 0xFF);
        }



        /// <summary>
        /// Writes the MBAP header into bytes 0-6: big-endian transaction id, protocol id 0, the
        /// length of unit id plus PDU, then the unit id. The id cycles through 1 to 65534.
        /// </summary>
        private void CreateTcpHeader(ref byte[] message, byte addr, ushort len)
        {
            //protokol id = 0
            //tr_id
            tr_id++;
            if (tr_id >= 65535)
            {
                tr_id = 1;
            }


            message[0] = (byte)(tr_id >> 8);
            message[1] = (byte)(tr_id);

            message[2] = (byte)(0);
            message[3] = (byte)(0);

            message[4] = (byte)(len >> 8);
            message[5] = (byte)(len);

            message[6] = addr;

        }

        /// <summary>
        /// Builds the 'function, start, count' request used for reads and single writes. Over TCP
        /// the 12-byte frame is the header with length 6, followed by function, start and count.
        /// Over RTU the 8-byte frame is address, function, big-endian start and count, then the
        /// CRC. For example, address 1, function 3, start 0x0010 and count 2 give 01 03 00 10 00 02
        /// followed by the CRC.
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

                return;
            }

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

        /// <summary>
        /// Builds a write-multiple frame: start, register count, a byte count of registers*2, then
        /// each value big-endian. The array must hold 13 + 2*registers bytes over TCP or 9 +
        /// 2*registers over RTU, and data must have at least registers entries. The TCP length 7 +
        /// registers*2 counts unit, function, start, count and byte count plus the data.
        /// </summary>
        private void BuildMessage2(byte address, byte type, ushort start, ushort registers, ushort[] data, ref byte[] message)
        {
            int i;

            if (OverTcp)
            {
                CreateTcpHeader(ref message, address, (ushort)(7 + registers * 2));

                message[7] = type;
                message[8] = (byte)(start >> 8);
                message[9] = (byte)start;
                message[10] = (byte)(registers >> 8);
                message[11] = (byte)registers;
                message[12] = (byte)(registers * 2);

                for (i = 0; i < registers; i++)
                {
                    message[13 + i * 2] = (byte)(data[i] >> 8);
                    message[14 + i * 2] = (byte)(data[i]);
                }
                return;
            }

            byte[] CRC = new byte[2];

            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            message[4] = (byte)(registers >> 8);
            message[5] = (byte)registers;
            message[6] = (byte)(registers * 2);
            for (i = 0; i < registers; i++)
            {
                message[7 + i * 2] = (byte)(data[i] >> 8);
                message[8 + i * 2] = (byte)(data[i]);
            }
            GetCRC(message, message.Length, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
        }

        /// <summary>
        /// Over TCP there is no CRC, so every reply passes. Over RTU a reply shorter than 3 bytes
        /// fails. Otherwise the CRC over the first len - 2 bytes must equal the last two bytes, low
        /// byte first.
        /// </summary>
        public bool CheckResponse(byte[] response, int len)
        {

            if (OverTcp) return true;
            //Perform a basic CRC check:
            if (len < 3)
            {
                return false;
            }
            byte[] CRC = new byte[2];
            GetCRC(response, len, ref CRC);
            if (CRC[0] == response[len - 2] && CRC[1] == response[len - 1])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Collects a reply byte by byte until readEx returns null, which happens on a read timeout
        /// or error, or until 256 bytes are stored. len stays 0 when the first read gets nothing.
        /// </summary>
        private void GetResponse(ref byte[] resp, out int len)
        {
            byte[] buf = readEx();
            len = 0;
            if (buf != null)
            {
                resp[0] = buf[0]; len++;
                do
                {
                    buf = readEx();
                    if (buf == null) break;
                    resp[len] = buf[0];
                    len++;
                } while (len < 256);

                string dump = "";
                for (int i = 0; i < len; i++)
                {
                    dump += resp[i].ToString("X2") + " ";
                }
            }
        }


        /// <summary>
        /// Reads holding registers with function 0x03. The serial buffers are cleared first so
        /// bytes left from an earlier exchange do not prefix the reply.
        /// </summary>
        public bool SendFc3(byte address, ushort start, ushort registers, ref short[] values)
        {
            if (IsOpen())
            {
                if (sp != null)
                {
                    sp.DiscardOutBuffer();
                    sp.DiscardInBuffer();
                }
                byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
                byte[] response = new byte[256];

                BuildMessage(address, 0x03, start, registers, ref message);
                int responseLen;
                string dump;
                try
                {
                    Write(message, 0, message.Length);
                    dump = "-> ";
                    for (int i = 0; i < message.Length; i++)
                    {
                        dump += message[i].ToString("X2") + " ";
                    }

                    GetResponse(ref response, out responseLen);
                } catch (Exception e)
                {
                    ModbusStatus = "Error in read event: " + e.Message;
                    return false;
                }

                if (CheckResponse(response, responseLen))
                {
                    // A reply of address + function + count + N*2 data bytes + CRC gives (len-5)/2
                    // registers; over TCP the 7-byte header, function and count come before the
                    // data and there is no CRC, giving (len-9)/2. For example, len 9 gives 2 over
                    // RTU. values must be at least that long,
                    // and the count comes from the reply, not from `registers`.
                    for (int i = 0; i < (responseLen - (OverTcp ? 9 : 5)) / 2; i++)
                    {
                        // Each register is big-endian: bytes 0x01 0x2C become 0x012C = 300, and
                        // values above 0x7FFF become negative shorts.
                        values[i] = (short)response[(OverTcp ? 9 : 3) + 2 * i];
                        values[i] <<= 8;
                        values[i] += (short)response[(OverTcp ? 10 : 4) + 2 * i];
                    }
                    ModbusStatus = "Read successful";
                    return true;
                }
                ModbusStatus = "CRC error";
                return false;
            }
            ModbusStatus = "Serial port not open";
            return false;
        }

        /// <summary>
        /// Single-byte read that turns a zero-length read or any exception, such as a serial
        /// timeout, into null; callers treat null as the end of a reply.
        /// </summary>
        public byte[] readEx()
        {
            try
            {
                byte[] buf = new byte[1];
                if (Read(buf, 0, 1) == 1)
                {
                    return buf;
                }
                return null;
            } catch
            {
                return null;
            }
        }

        /// <summary>
        /// Drains pending input, briefly lowering the serial read timeout to 100 ms so the drain
        /// ends quickly, and restores the old timeout afterwards. Over TCP, the socket's 500 ms
        /// receive timeout ends the loop.
        /// </summary>
        public void ClearInBuffer()
        {
            byte[] buf = new byte[1];
            int Timeout = 1000;
            if (sp != null)
            {
                Timeout = sp.ReadTimeout;
                sp.ReadTimeout = 100;
            }

            try
            {
                while (Read(buf, 0, 1) > 0) ;
            } catch
            {
            }

            if (sp != null)
            {
                sp.ReadTimeout = Timeout;
            }
        }

        private void BufToLog( byte[] message, bool toSlave)
        {
            string dump = toSlave ? "-> " : "<- ";
            for (int i = 0; i < message.Length; i++)
            {
                dump += message[i].ToString("X2") + " ";
            }
        }

        /// <summary>
        /// Sends over TCP when a client exists, otherwise over the serial port. Failures are only
        /// recorded in ModbusStatus, so callers go on to wait for a reply.
        /// </summary>
        private void Write(byte [] buf, int offset, int len)
        {
            try
            {
                if (tcp != null)
                {
                    tcp.Client.Send(buf, offset, len, SocketFlags.None);
                    return;
                }
                if (sp != null)
                {
                    sp.Write(buf, offset, len);
                }
            } catch (Exception e)
            {
                ModbusStatus = "write error: " + e.Message;
            }
        }

        /// <summary>
        /// Unlike Write, this does not catch exceptions such as read timeouts; they reach the
        /// caller. Returns 0 when neither transport exists.
        /// </summary>
        private int Read(byte [] buf, int offset, int len)
        {
            if (tcp != null)
            {
                return tcp.Client.Receive(buf, offset, len, SocketFlags.None);
            }
            if (sp != null)
            {
                return sp.Read(buf, offset, len);
            }
            return 0;
        }

        private string funcToName(byte func)
        {
            switch (func)
            {
                case 0x01: return "Read Coils";
                case 0x02: return "Read DI";
                case 0x03: return "Read Holding";
                case 0x04: return "Read Input";
                case 0x05: return "Write Single Coil";
                case 0x06: return "Write Holding";
                case 0x0f: return "Write Multi Coils";
                case 0x10: return "Write Multi Holding";
                default: return "Unknown func=" + func.ToString("X2");
            }
        }

        /// <summary>
        /// The register address is offset by ModulNum*100, e.g. ModulNum 2 and register 5 request
        /// address 205, and a count of 0 is sent as 1. Returns the raw reply on success and an
        /// empty array for no answer, a CRC failure or an exception reply. Returns null when an
        /// exception escapes.
        /// </summary>
        public byte[] ReadRegisters(byte func, byte slaveId, ushort register, ushort count, int ModulNum)
        {
            lock (mb_Lock)
            {
                byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
                register = (ushort)(ModulNum * 100 + register);
                if (count == 0) { count = 1; }
                BuildMessage(slaveId, func, register, count, ref message);
                try
                {
                    BufToLog(message, true);
                    ModbusStatus = "";
                    Write(message, 0, message.Length);

                    
                    System.Threading.Thread.Sleep(10);
                    
                    byte[] resp = waitSlaveAnswer();
                    if (resp != null)
                    {
                        BufToLog(resp, false);

                        if (!OverTcp)
                        {
                            // When an RTU reply of at least 12 bytes begins with the 8 bytes just
                            // sent, those bytes are treated as an echo of the request. They are
                            // removed so the CRC and exception checks see only the slave's frame.
                            if (resp.Length >= (6 + 3 + 3))
                            {
                                bool neadToFix = true;
                                for (int i = 0; i < 8; i++)
                                {
                                    if (resp[i] != message[i])
                                    {
                                        neadToFix = false; break;
                                    }
                                }
                                if (neadToFix)
                                {
                                    int newLen = resp.Length - 8;
                                    byte[] newResp = new byte[newLen];

                                    for (int i = 0; i < newLen; i++)
                                    {
                                        newResp[i] = resp[i + 8];
                                    }
                                    resp = newResp;
                                }
                            }

                            if (!CheckResponse(resp, resp.Length))
                            {
                                ModbusStatus = "CRC Error";
                                return new byte[] { };
                            }

                            // A Modbus exception reply is 5 bytes with the function code's high
                            // bit set, e.g. 0x83 for a failed 0x03 read.
                            if (resp.Length == 5 && resp[1] == (func | 0x80))
                            {
                                ModbusStatus = "Slave device send error " + resp[1].ToString("x2");
                                return new byte[] { };
                            }

                        }
                        ModbusStatus = "Response is OK";
                        return resp;

                    }
                    else
                    {
                        ModbusStatus = "No answer";
                        return new byte[] { };
                    }
                } catch (Exception e)
                {
                    ModbusStatus = e.Message;
                    return null;
                }

            }
        }

        /// <summary>
        /// Sends an 8-byte frame with the value in the count position, the layout function 0x06
        /// uses. On an RTU exception reply, the 5-byte frame is returned rather than an empty
        /// array, so callers can read the code.
        /// </summary>
        public byte[] WriteSingleRegister(byte func, byte slaveId, ushort register, ushort data)
        {
            lock (mb_Lock)
            {
                byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
                BuildMessage(slaveId, func, register, data, ref message);
                try
                {
                    BufToLog(message, true);
                    ModbusStatus = "";
                    Write(message, 0, message.Length);
                    System.Threading.Thread.Sleep(10);
                    byte[] resp = waitSlaveAnswer();

                    if (resp != null)
                    {
                        BufToLog(resp, false);
                        if (!OverTcp)
                        {

                            if (!CheckResponse(resp, resp.Length))
                            {
                                ModbusStatus = "CRC Error";
                                return new byte[] { };
                            }

                            if (resp.Length == 5 && (resp[1] & 0x80) == 0x80)
                            {
                                ModbusStatus = "Write error " + resp[1].ToString("X2");
                                return resp;
                            }
                        }

                        ModbusStatus = "Write is OK";
                        return resp;
                    }
                    else
                    {
                        ModbusStatus = "No answer";
                        return new byte[] { };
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
        /// The message is 9 + 2*count bytes, plus 4 over TCP for the longer header without CRC. No
        /// exception-code check is made here; a frame that passes CheckResponse is returned as is.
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
                    System.Threading.Thread.Sleep(10);
                    byte[] resp = waitSlaveAnswer();

                    if (resp != null)
                    {
                        BufToLog(resp, false);
                        if (!CheckResponse(resp, resp.Length))
                        {
                            ModbusStatus = "CRC Error";
                            return new byte[] { };
                        }
                        ModbusStatus = "Write is OK";
                        return resp;
                    }
                    ModbusStatus = "No answer";
                    return new byte[] { };

                }
                catch (Exception e)
                {
                    ModbusStatus = e.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes a single coil with function 0x05, encoding on as 0xFF00 and off as 0x0000 in the
        /// value field.
        /// </summary>
        public byte[] WriteCoil(byte slaveId, ushort register, bool isON)
        {
            lock (mb_Lock)
            {
                byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
                ushort data;
                if (isON) data = 0xff00; else data = 0x0000;
                BuildMessage(slaveId, 0x05, register, data, ref message);
                try
                {
                    BufToLog(message, true);
                    ModbusStatus = "";
                    Write(message, 0, message.Length);
                    System.Threading.Thread.Sleep(10);
                    byte[] resp = waitSlaveAnswer();

                    if (resp != null)
                    {
                        BufToLog(resp, false);
                        if (!CheckResponse(resp, resp.Length))
                        {
                            ModbusStatus = "CRC Error";
                            return new byte[] { };
                        }
                        ModbusStatus = "Write is OK";
                        return resp;
                    }
                    ModbusStatus = "No answer";
                    return new byte[] { };
                }
                catch (Exception e)
                {
                    ModbusStatus = e.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Over TCP, reads the 6-byte header and then as many bytes as its length low byte gives,
        /// which covers the unit id and PDU. Over RTU, reads one byte at a time until 262 bytes
        /// arrive or a read throws, so each reply ends on the serial read timeout. Exceptions are
        /// swallowed and the bytes received so far are returned, or null when none arrived.
        /// </summary>
        private byte[] waitSlaveAnswer()
        {
            if (!IsOpen())
            {
                ModbusStatus = "Port is not open";
                return null;
            }
            byte[] response = new byte[262];
            byte[] buf = new byte[1];


            int offset = 0;
            try
            {
                if (OverTcp)
                {
                    offset += Read(response, 0, 6);
                    offset += Read(response, 6, response[5]);
                }
                else
                {
                    while (offset < response.Length)
                    {
                        offset += Read(buf, 0, 1);
                        response[offset - 1] = buf[0];
                    }
                }
            }
            catch
            {
            }

            if (offset <= 0) return null;

            byte[] result =new byte[offset];
            for (int i = 0; i < offset; i++)
            {
                result[i] = response[i];
            }
            return result;

        }



        /// <summary>
        /// Same request and checks as ReadRegisters but without mb_Lock, the ModulNum offset or
        /// echo removal. The CRC check runs first and always passes over TCP.
        /// </summary>
        public byte[] sendRequest(byte slaveId, ushort register, ushort count, byte func)
        {
            byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
            if (count == 0) { count = 1; }
            BuildMessage(slaveId, func, register, count, ref message);

            try
            {
                BufToLog(message, true);
                ModbusStatus = "";
                Write(message, 0, message.Length);
                System.Threading.Thread.Sleep(10);
                byte[] resp = waitSlaveAnswer();
                if (resp != null)
                {
                    BufToLog(resp, false);
                    if (!CheckResponse(resp, resp.Length))
                    {
                        ModbusStatus = "CRC Error";
                        return new byte[] { };
                    }

                    if (!OverTcp)
                    {
                        if (resp.Length == 5 && resp[1] == (func | 0x80))
                        {
                            ModbusStatus = "Slave device send error " + resp[1].ToString("x2");
                            return new byte[] { };
                        }
                    }
                    ModbusStatus = "Response is OK";
                    return resp;
                }
                ModbusStatus = "No answer";
                return new byte[] { };

            }
            catch (Exception e)
            {
                ModbusStatus = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Function 0x06 write without mb_Lock. An RTU exception reply is recognised by its 0x86
        /// function byte and gives an empty array.
        /// </summary>
        public byte[] writeRequest6(byte slaveId, ushort register, ushort data)
        {
            byte[] message = new byte[8 + (OverTcp ? 4 : 0)];
            BuildMessage(slaveId, (byte)6, register, data, ref message);

            try
            {
                BufToLog(message, true);
                ModbusStatus = "";
                Write(message, 0, message.Length);
                System.Threading.Thread.Sleep(10);
                byte[] resp = waitSlaveAnswer();
                if (resp != null)
                {
                    BufToLog(resp, false);
                    if (!CheckResponse(resp, resp.Length))
                    {
                        ModbusStatus = "CRC Error";
                        return new byte[] { };
                    }

                    if (!OverTcp)
                    {
                        if (resp.Length == 5 && resp[1] == 0x86)
                        {
                            ModbusStatus = "Slave device send error " + resp[1].ToString("x2");
                            return new byte[] { };
                        }
                    }
                    
                    ModbusStatus = "Write is OK";
                    return resp;
                }
                ModbusStatus = "No answer";
                return new byte[] { };

            }
            catch (Exception e)
            {
                ModbusStatus = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Reads a big-endian value at byte start + dx, where dx skips the reply prefix. For the
        /// RTU reply 01 03 04 00 0A 00 14 plus CRC, start 0 gives 0x000A = 10 and start 2 gives
        /// 0x0014 = 20. start is therefore a byte offset, 2 per register. Returns 0 when the array
        /// is too short to hold both bytes.
        /// </summary>
        public static ushort Arr2Short(byte[] arr, int start)
        {
            if (arr.Length <= start + dx + 1) return 0;
            return (ushort)((arr[start + dx] << 8) + (arr[start + dx + 1]));
        }

    }


}
