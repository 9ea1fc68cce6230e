/*
 * Sends feeder measurement data to a remote server over TCP, using a framed binary protocol whose
 * frames are authenticated with HMAC-MD5. SendActiveOBJ loads the data, calls SocketConnect, then
 * polls FlagStateTimer every 500 ms. The timer drives the connect, a login handshake and the data
 * frames through the flState and WorkState fields. ConnectCallback and ReadCallback set those
 * fields from socket threads. Each frame is an 8-byte header starting with 0x7E, with the payload
 * length in bytes 6 and 7, followed by the payload and a 16-byte MAC. TDatabuf assembles frames in
 * a fixed 16384-byte array, and THasptype holds the 16-byte keys, random values and MACs.
 */
using ARM.Properties;
using Common;
using MailServer;
using MailServer.Parser;
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace ARM.MailService.UPPD2
{
	/// <summary>
	/// Derives from TcpClient, so its Client socket is used directly for the asynchronous connect
	/// and receive and for the synchronous sends. All protocol state lives in instance fields, and
	/// SendActiveOBJ resets the ones it relies on before each run.
	/// </summary>
	public class UPPD2 : TcpClient
	{
		/// <summary>
		/// The 30-second timeouts bound the blocking Client.Send calls made from FlagStateTimer and
		/// SendSocketData. TransportID is passed to every log call.
		/// </summary>
		public UPPD2(int inTransport)
		{
			Client.SendTimeout = 30000;
			Client.ReceiveTimeout = 30000;
			TransportID = inTransport;
		}

		/// <summary>
		/// The finalizer only raises TimerExitFlag, the condition that ends the polling loop in
		/// SendActiveOBJ.
		/// </summary>
		~UPPD2()
		{
			TimerExitFlag = true;
		}

		/// <summary>
		/// Computes an HMAC-MD5 over all Length bytes of Databuf, keyed with the 16 bytes of hkey,
		/// and stores the 16-byte digest in res. Callers append it as the frame trailer.
		/// </summary>
		private void calcCRC(TDatabuf Databuf, THasptype hkey, ref THasptype res)
		{
			HMACMD5 hMACMD = new HMACMD5(hkey.Get());
			res.Set(hMACMD.ComputeHash(Databuf.Get(), 0, Databuf.Length));
		}

		/// <summary>
		/// Authenticates only the first EffectiveSize bytes, which lets received frames leave out
		/// their trailing MAC. If EffectiveSize exceeds Databuf.Length, res is left unchanged, so a
		/// later CheckCRC compares against whatever res already held.
		/// </summary>
		private void calcCRC(TDatabuf Databuf, int EffectiveSize, THasptype hkey, ref THasptype res)
		{
			HMACMD5 hMACMD = new HMACMD5(hkey.Get());
			if (EffectiveSize <= Databuf.Length)
			{
				res.Set(hMACMD.ComputeHash(Databuf.Get(), 0, EffectiveSize));
			}
		}

		/// <summary>
		/// Plain MD5 of the buffer contents, used to derive a 16-byte session key from the login
		/// material.
		/// </summary>
		private void calcKey(TDatabuf Databuf, ref THasptype res)
		{
			MD5 mD = MD5.Create();
			res.Set(mD.ComputeHash(Databuf.Get(), 0, Databuf.Length));
		}

        /// <summary>
        /// Compares the first 16 bytes of two holders and stops at the first difference. Received
        /// frames are accepted by matching the recomputed MAC against the MAC they carried.
        /// </summary>
        private bool CheckCRC(THasptype Inhkey, THasptype OUThKey)
        {
            for (int i = 0; i < 16; i++)
            {
                if (Inhkey.Get()[i] != OUThKey.Get()[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a 24-byte control frame in Databuf. It holds an 8-byte header with typei 193, a
        /// zero payload length and the prand byte of the packet being answered, then the HMAC of
        /// that header under hKey. Databuf is reset first, so its previous contents are discarded.
        /// </summary>
        private void DISCPaket(THasptype hKey, byte prand, ref TDatabuf Databuf)
        {
            TUPPDTitle tUPPDTitle;
            THasptype hkey = new THasptype();
            tUPPDTitle.sync = 126;
            tUPPDTitle.prio = 0;
            tUPPDTitle.prand = prand;
            tUPPDTitle.vchan = 0;
            tUPPDTitle.typei = 193;
            tUPPDTitle.seq = 0;
            tUPPDTitle.infh = 0;
            tUPPDTitle.infl = 0;
            Databuf.Init();
            Databuf.AddBuffer(tUPPDTitle);
            calcCRC(Databuf, hKey, ref hkey);
            Databuf.AddBuffer(hkey.Get(), 16);
        }

		/// <summary>
		/// Appends to whatever Databuf already holds. The session key is the MD5 of s, a zero byte,
		/// Q2, Q1, s2 and a zero byte. The proof is the HMAC, under that key, of all Databuf
		/// contents once the incremented nonce is appended. The key is returned through hKey. The
		/// frame is closed with a MAC keyed by hK1, which is cleared first, so the caller's hK1
		/// contents are overwritten.
		/// </summary>
		public void CommitKey(ulong N1, THasptype Q1, THasptype Q2, THasptype hK1, ref THasptype hKey, ref TDatabuf Databuf)
		{
			TDatabuf tDatabuf = new TDatabuf();
			TUPPDTitle structure;
			THasptype hkey = new THasptype();
			THasptype sessionKey = new THasptype();
			THasptype proof = new THasptype();
			string s = "user01";
			string s2 = "PASSWORD_PLACEHOLDER";
            tDatabuf.AddBuffer(Encoding.ASCII.GetBytes(s), s.Length);
            tDatabuf.AddByte(0);
            tDatabuf.AddBuffer(Q2.Get(), Q2.KeyLength);
            tDatabuf.AddBuffer(Q1.Get(), Q1.KeyLength);
            tDatabuf.AddBuffer(Encoding.ASCII.GetBytes(s2), s2.Length);
            tDatabuf.AddByte(0);
            calcKey(tDatabuf, ref sessionKey);
            // N1 is a value parameter, so the caller never sees the increment. The proof covers N1
            // + 1 written by AddBuffer(ulong) in reversed byte order.
            N1 += 1uL;
            Databuf.AddBuffer(N1);
            calcCRC(Databuf, sessionKey, ref proof);
            structure.sync = 126;
            structure.prio = 0;
            structure.prand = 217;
            structure.vchan = 0;
            structure.typei = 192;
            structure.seq = 0;
            structure.infh = 0;
            structure.infl = 28;
            Databuf.AddBuffer(structure);
            // These int literals go through AddBuffer(int), so each writes four bytes in host
            // order, whereas SendKey writes the same fields one byte at a time with AddByte.
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(2);
            Databuf.AddBuffer(2);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(16);
            Databuf.AddBuffer(proof);
            hKey.Set(sessionKey.Get());
            // Padding to a multiple of four comes before the MAC, so the MAC covers the zero
            // padding and the trailer starts on a four-byte boundary.
            Databuf.SetByFourByte();
            hK1.HaspInit();
            calcCRC(Databuf, hK1, ref hkey);
            Databuf.AddBuffer(hkey);
        }

        /// <summary>
        /// Appends a frame to Databuf without resetting it. The frame holds a header with infl 32,
        /// four int fields, N1 as eight reversed bytes, three more ints, the int 16 and the 16
        /// bytes of Q1. It ends with an HMAC over everything now in Databuf, keyed by hKey.
        /// </summary>
        public void auth_srvinfo(ulong N1, THasptype Q1, THasptype hKey, ref TDatabuf Databuf)
        {
            TUPPDTitle tUPPDTitle = default(TUPPDTitle);
            THasptype hkey = new THasptype();
            tUPPDTitle.sync = 126;
            tUPPDTitle.prio = 0;
            tUPPDTitle.prand = 167;
            tUPPDTitle.vchan = 0;
            tUPPDTitle.typei = 192;
            tUPPDTitle.seq = 0;
            tUPPDTitle.infh = 0;
            tUPPDTitle.infl = 32;
            Databuf.AddBuffer(tUPPDTitle);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(2);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(N1);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(0);
            Databuf.AddBuffer(16);
            Databuf.AddBuffer(Q1);
            calcCRC(Databuf, hKey, ref hkey);
            Databuf.AddBuffer(hkey);
        }

		/// <summary>
		/// Builds the login frame from scratch. The session key is MD5(login, 0, Q2, Q1, psw, 0),
		/// and the proof is its HMAC over N1 + 1 as eight reversed bytes. As called from
		/// FlagStateTimer, N1 is the server nonce, N2 the client nonce, Q1 the client random value
		/// and Q2 the server value. The frame MAC uses hKey, which the caller clears beforehand.
		/// </summary>
		private void SendKey(byte prand, ulong N1, ulong N2, THasptype Q1, THasptype Q2, string login, string psw, THasptype hKey, ref TDatabuf Databuf)
		{
			TDatabuf tDatabuf = new TDatabuf();
			TDatabuf nonceBuf = new TDatabuf();
			TUPPDTitle structure;
			THasptype hkey = new THasptype();
			THasptype sessionKey = new THasptype();
			THasptype proof = new THasptype();
			tDatabuf.AddBuffer(Encoding.ASCII.GetBytes(login), login.Length);
            tDatabuf.AddByte(0);
            tDatabuf.AddBuffer(Q2.Get(), Q2.KeyLength);
            tDatabuf.AddBuffer(Q1.Get(), Q1.KeyLength);
            tDatabuf.AddBuffer(Encoding.ASCII.GetBytes(psw), psw.Length);
            tDatabuf.AddByte(0);
            calcKey(tDatabuf, ref sessionKey);
            N1 += 1uL;
            nonceBuf.AddBuffer(N1);
            calcCRC(nonceBuf, sessionKey, ref proof);
			structure.sync = 126;
			structure.prio = 0;
			structure.prand = prand;
			structure.vchan = 0;
			structure.typei = 192;
			structure.seq = 0;
			structure.infh = 0;
            // With a six-character login this is 64. The byte cast keeps only the low eight bits
            // of the sum.
            structure.infl = (byte)(58 + login.Length);
            Databuf.Init();
            Databuf.AddBuffer(structure);
            Databuf.AddByte(0);
            Databuf.AddByte(0);
            Databuf.AddByte(2);
            Databuf.AddByte(1);
            Databuf.AddByte(0);
            Databuf.AddByte(0);
            // Two-byte big-endian length of the login, counting its terminating zero: a login of
            // "abc" gives 00 04.
            Databuf.AddByte((byte)(((login.Length + 1) >> 8) & 0xFF));
            Databuf.AddByte((byte)((login.Length + 1) & 0xFF));
            Databuf.AddBuffer(Encoding.ASCII.GetBytes(login), login.Length);
            Databuf.AddByte(0);
            Databuf.AddBuffer(N2);
            Databuf.AddByte(0);
            Databuf.AddByte(0);
            Databuf.AddByte(0);
            Databuf.AddByte(16);
            Databuf.AddBuffer(Q1);
            Databuf.AddByte(0);
            Databuf.AddByte(0);
            Databuf.AddByte(0);
            Databuf.AddByte(16);
            Databuf.AddBuffer(proof);
            // Padding before the MAC keeps the trailer four-byte aligned and inside the
            // authenticated bytes.
            Databuf.SetByFourByte();
            calcCRC(Databuf, hKey, ref hkey);
            Databuf.AddBuffer(hkey);
        }

		/// <summary>
		/// Feeds the same inputs, in the same order, to the same MD5 as SendKey's session key.
		/// SendSocketData calls it with Q1 and QServ, so after login haspKey holds the key used for
		/// data-frame MACs.
		/// </summary>
		public void GetKey(THasptype Q1, THasptype Q2, string login, string psw, ref THasptype hKey)
		{
			TDatabuf tDatabuf = new TDatabuf();
            tDatabuf.AddBuffer(Encoding.ASCII.GetBytes(login), login.Length);
            tDatabuf.AddByte(0);
            tDatabuf.AddBuffer(Q2.Get(), Q2.KeyLength);
            tDatabuf.AddBuffer(Q1.Get(), Q1.KeyLength);
            tDatabuf.AddBuffer(Encoding.ASCII.GetBytes(psw), psw.Length);
            tDatabuf.AddByte(0);
            calcKey(tDatabuf, ref hKey);
        }

        /// <summary>
        /// Converts the calendar date of DT to seconds since 1970-01-01, ignoring the time of day,
        /// then subtracts 7200. Each whole year adds 365 days, plus one for a leap year. The switch
        /// adds the days before each month of a non-leap year, and leap years gain one day after
        /// February. Example: 1970-03-01 gives 59 × 86400 = 5097600, minus 7200 = 5090400.
        /// </summary>
        private int GETPOSIXDT(DateTime DT)
        {
            int year = DT.Year;
            int month = DT.Month;
            int day = DT.Day;
            int seconds = 0;
            for (int i = 1970; i < year; i++)
            {
                seconds += 31536000;
                if (DateTime.IsLeapYear(i))
                {
                    seconds += 86400;
                }
            }
            // Makes the day of month zero-based, so the first of a month adds no extra days.
            day--;
            switch (month)
            {
                case 1:
                    seconds += day * 86400;
                    break;
                case 2:
                    seconds += (31 + day) * 86400;
                    break;
                case 3:
                    seconds += (59 + day) * 86400;
                    break;
                case 4:
                    seconds += (90 + day) * 86400;
                    break;
                case 5:
                    seconds += (120 + day) * 86400;
                    break;
                case 6:
                    seconds += (151 + day) * 86400;
                    break;
                case 7:
                    seconds += (181 + day) * 86400;
                    break;
                case 8:
                    seconds += (212 + day) * 86400;
                    break;
                case 9:
                    seconds += (243 + day) * 86400;
                    break;
                case 10:
                    seconds += (273 + day) * 86400;
                    break;
                case 11:
                    seconds += (304 + day) * 86400;
                    break;
                case 12:
                    seconds += (334 + day) * 86400;
                    break;
            }
            if (DateTime.IsLeapYear(year) && month > 2)
            {
                seconds += 86400;
            }
            seconds -= 7200;
            return seconds;
        }

		/// <summary>
		/// Reverses the four bytes of an int. Because AddBuffer(int) writes in host order, a
		/// little-endian host then sends the value most significant byte first. Example: TD(1) is
		/// 0x01000000 and goes out as 00 00 00 01.
		/// </summary>
		private static int TD(int InNumb)
		{
			byte[] bytes = BitConverter.GetBytes(InNumb);
			Array.Reverse(bytes, 0, 4);
			return BitConverter.ToInt32(bytes, 0);
		}

		/// <summary>
		/// Same reversal for the eight bytes of a double, used for measurement values.
		/// </summary>
		private static double TD(double InNumb)
		{
			byte[] bytes = BitConverter.GetBytes(InNumb);
			Array.Reverse(bytes, 0, 8);
			return BitConverter.ToDouble(bytes, 0);
		}

		/// <summary>
		/// Uses the task's ObjectId as the object id. If it does not parse as an integer, the error
		/// is logged and SendBuf is not rebuilt.
		/// </summary>
		public void SendDataGraph(THasptype hKey, ref TDatabuf Databuf)
		{
			try
			{
				SendDataGraphCommon(IntCnt, GraphData, int.Parse(TaskDescription.ObjectId), hKey, ref Databuf);
            }
            catch (FormatException ex)
            {
                DrawLog(LOG_LEVEL_ERROR, TransportID, string.Format(CommonResource.errFormat, ex));
            }
        }

        /// <summary>
        /// Builds a whole graph frame in Databuf from scratch: the header, the bytes 00 00 01 04,
        /// the 28-byte body, and a 16-byte title with channel count, interval count, timestamp and
        /// 7. The feeder data follows. When fidersList is null it returns before touching Databuf.
        /// </summary>
        public void SendDataGraphCommon(int IntCnt, ArrayList fidersList, int Obj_Task_id, THasptype hKey, ref TDatabuf Databuf)
        {
            TUPPDBODYA structure;
            TUPPDTitle title;
            TGraphTitle graphTitle;
            THasptype hkey = new THasptype();
            if (fidersList == null)
            {
                return;
            }
            int count = fidersList.Count;
            structure.prio = TD(100);
            structure.lifetime = TD(600000000);
            structure.data_id = TD(1);
            structure.group_id = TD(100);
            structure.obj_id = TD(Obj_Task_id);
            structure.part_cnt = TD(1);
            structure.data_tag = TD(9);
            title.sync = 126;
            title.prio = 100;
            title.prand = 132;
            title.vchan = 0;
            title.typei = 192;
            title.seq = 0;
            title.infh = 1;
            // Header bytes 6 and 7 are overwritten below with the final payload length once
            // padding is done.
            title.infl = 24;
            Databuf.Init();
            Databuf.AddBuffer(title);
            Databuf.AddByte(0);
            Databuf.AddByte(0);
            Databuf.AddByte(1);
            Databuf.AddByte(4);
            Databuf.AddBuffer(structure);
            graphTitle.chan_cnt = TD(count);
            graphTitle.int_cnt = TD(IntCnt);
            // The timestamp comes from the task's report time held in Date, not from the current
            // clock.
            graphTitle.ts = TD(GETPOSIXDT(Date));
            graphTitle.fract = TD(7);
            Databuf.AddBuffer(graphTitle);
            // Writes channel ids, then values, then result codes, each section covering every
            // feeder in list order.
            Databuf.AddBuffer(fidersList, IntCnt);
            Databuf.SetByFourByte();
            // Bytes 6 and 7 get the big-endian length of everything after the 8-byte header,
            // excluding the MAC added next. Example, one feeder and IntCnt 25: 8+4+28+16 = 56,
            // plus 4 for the channel, 200 for values and 25 for codes, is 285. That pads to 288,
            // and 280 = 0x0118 is written as 01 18.
            Databuf.AddByteDirectly((byte)((((Databuf.Length - 8) >> 8) & 0xFF)), 6);
            Databuf.AddByteDirectly((byte)(((Databuf.Length - 8) & 0xFF)), 7);
            // The MAC is computed only after the length bytes are final, because it covers the
            // whole header.
            calcCRC(Databuf, hKey, ref hkey);
            Databuf.AddBuffer(hkey);
        }

		/// <summary>
		/// Same parse-and-log wrapper as SendDataGraph, for the energy frame.
		/// </summary>
		public void SendDataSUT(THasptype hKey, ref TDatabuf Databuf)
		{
			try
			{
				SendDataSUTCommon(SUTData, int.Parse(TaskDescription.ObjectId), hKey, ref Databuf);
            }
            catch (FormatException ex)
            {
                DrawLog(LOG_LEVEL_ERROR, TransportID, string.Format(CommonResource.errFormat, ex.Message));
            }
        }

		/// <summary>
		/// Builds an energy frame the same way as SendDataGraphCommon, with data id 3, group 101
		/// and tag 7. Its title holds a zone count of 1 and a last field of 8. With no records it
		/// returns before touching Databuf.
		/// </summary>
		public void SendDataSUTCommon(FiderDataEnergy_UPPD fidersData, int Obj_Task_id, THasptype hKey, ref TDatabuf Databuf)
		{
			if (fidersData.Data.Count == 0)
			{
				return;
			}
			TUPPDBODYA structure;
			TUPPDTitle title;
			TEnergyTitle energyTitle;
			THasptype hkey = new THasptype();
			structure.prio = TD(100);
			structure.lifetime = TD(600000000);
			structure.data_id = TD(3);
			structure.group_id = TD(101);
			structure.obj_id = TD(Obj_Task_id);
			structure.part_cnt = TD(1);
			structure.data_tag = TD(7);
			title.sync = 126;
			title.prio = 100;
			title.prand = 132;
			title.vchan = 0;
			title.typei = 192;
			title.seq = 0;
			title.infh = 1;
            title.infl = 24;
            Databuf.Init();
            Databuf.AddBuffer(title);
            Databuf.AddByte(0);
            Databuf.AddByte(0);
            Databuf.AddByte(1);
            Databuf.AddByte(4);
            Databuf.AddBuffer(structure);
			energyTitle.chan_cnt = TD(fidersData.Data.Count);
			energyTitle.tz_cnt = TD(1);
			energyTitle.ts = TD(GETPOSIXDT(Date));
			energyTitle.fract = TD(8);
			Databuf.AddBuffer(energyTitle);
			// The record section pads itself to four bytes after the channel list.
			Databuf.AddBuffer(fidersData);
			Databuf.SetByFourByte();
			// Same length patch as in the graph frame: the padded length minus the 8 header bytes,
			// without the MAC.
			Databuf.AddByteDirectly((byte)((((Databuf.Length - 8) >> 8) & 0xFF)), 6);
			Databuf.AddByteDirectly((byte)(((Databuf.Length - 8) & 0xFF)), 7);
            calcCRC(Databuf, hKey, ref hkey);
            Databuf.AddBuffer(hkey);
        }

		/// <summary>
		/// Fills a 16-byte holder from the cryptographic random generator. FlagStateTimer uses it
		/// as the client's Q1 in the login exchange.
		/// </summary>
		public THasptype RandomQ1()
		{
			THasptype tHasptype = new THasptype();
			byte[] array = new byte[tHasptype.KeyLength];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(array);
			}
			tHasptype.Set(array);
			return tHasptype;
		}

		/// <summary>
		/// Reads eight random bytes as a ulong in host order. AddBuffer(ulong) later writes it with
		/// its bytes reversed.
		/// </summary>
		public ulong RandomN1()
		{
			byte[] array = new byte[8];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(array);
			}
			return BitConverter.ToUInt64(array, 0);
		}

		/// <summary>
		/// Polled every 500 ms by SendActiveOBJ, it advances the session by flState, which the
		/// socket callbacks set. State 1 starts the connect, 5 clears haspKey and starts receiving,
		/// and 4 reports a failed connection. State 6 handles the frame ReadCallback left in FBuf,
		/// according to WorkState. States 0, 2 and 3 do nothing, so the session waits until a
		/// callback changes flState.
		/// </summary>
		public void FlagStateTimer()
		{
			THasptype tHasptype = new THasptype();
			THasptype hkey = new THasptype();
			switch (flState)
			{
			case 0:
				break;
			case 1:
				// flState is cleared before BeginConnect, so later ticks do not start another
				// connect while this one is pending.
				flState = 0;
				Client.BeginConnect(FAdres, FPort, ConnectCallback, null);
				break;
			case 5:
				WorkState = 0;
				haspKey.HaspInit();
				// Receiving starts at TmpBuffLen, so bytes kept from an earlier read survive. The
				// count is the room left in the 16384-byte buffer.
				Client.BeginReceive(TmpBuff, TmpBuffLen, 16384 - TmpBuffLen, SocketFlags.None, ReadCallback, null);
				break;
			case 4:
				flState = 0;
				DrawLog(LOG_LEVEL_ERROR, TransportID, CommonResource.errConnectUPPD);
				OuterSignal = UPPD2Results.WrongConnection;
				break;
			case 2:
			case 3:
				break;
			// The WorkState tests run from highest to lowest, and each branch only moves WorkState
			// upward. So no branch that changes WorkState is followed in the same tick by the
			// branch for its new value, and each tick advances one step.
			case 6:
				// After login, each server response triggers the next step while ObjectsIDList is
				// null. flPRM 0 sends the graph frame (9) and 1 the energy frame (7). At 2 it
				// disconnects, raises TimerExitFlag and reports CompleteOk.
				if (WorkState == 3 || WorkState == 4)
				{
					DrawLog(LOG_LEVEL_PROCESS, TransportID, CommonResource.cGraph + " !!!");
					flState = 0;
					if (ObjectsIDList == null)
					{
                        if (flPRM == 2)
                        {
                            SocketUnConnect();
                            TimerExitFlag = true;
                            OuterSignal = UPPD2Results.CompleteOk;
                            return;
                        }

                        if (flPRM == 0)
						{
							SendSocketData(9);
						}
						if (flPRM == 1)
						{
							SendSocketData(7);
						}
						flPRM++;
					}
				}
				if (WorkState == 2)
				{
					DrawLog(LOG_LEVEL_PROCESS, TransportID, CommonResource.txtGetAutent);
					// PClass is the received prand byte, echoed back in the Disc reply. The
					// frame's MAC is read from just after the payload and recomputed over header
					// plus payload.
					byte PClass = FBuf.Get()[2];
					int payloadLength = (FBuf.Get()[6] << 8) + FBuf.Get()[7];
					tHasptype.Set(FBuf.Get(), 8 + payloadLength);
					// The computed MAC overwrites haspKey itself, which is why haspKey is cleared
					// again before the Disc reply is built.
					calcCRC(FBuf, 8 + payloadLength, haspKey, ref haspKey);
					if (CheckCRC(haspKey, tHasptype))
					{
						DrawLog(LOG_LEVEL_PROCESS, TransportID, CommonResource.txtControlSum);
						haspKey.HaspInit();
                        DISCPaket(haspKey, PClass, ref SendBuf);
                        WorkState = 3;
						DrawLog(LOG_LEVEL_PROCESS, TransportID, CommonResource.txtSendDisc);
						// Disc is sent synchronously before the first data frame, so the two
						// frames leave in that order.
						int sentLength = Client.Send(SendBuf.Get(), 0, SendBuf.Length, SocketFlags.None);
						DrawLog(LOG_LEVEL_PROCESS, TransportID, string.Format(CommonResource.txtSended, sentLength.ToString(), SendBuf.Length.ToString()));
						flState = 0;
						// SendSocketData replaces WorkState 3 with 4. flPRM becomes 1, so the next
						// response sends the energy frame.
						SendSocketData(9);
						flPRM++;
					}
					else
					{
						DrawLog(LOG_LEVEL_PROCESS, TransportID, CommonResource.errAutent);
						// With state 4, the next tick logs a connection error and reports
						// WrongConnection.
						flState = 4;
						if (Client.Connected)
						{
							Client.Close();
						}
					}
				}
				// WorkState 1 only advances to 2. flState stays 6, so on the next tick the
				// WorkState 2 branch checks the frame then held in FBuf.
				if (WorkState == 1)
				{
					WorkState = 2;
					DrawLog(LOG_LEVEL_PROCESS, TransportID, string.Format(CommonResource.logGet, "Disc LOGIN$PSW"));
				}

                if (WorkState == 0)
				{
					// First server frame. QServ is read from offset 24, and the server nonce NServ
					// from bytes 12 to 19, reversed before conversion so the wire's big-endian
					// order gives the value on a little-endian host.
					int payloadLength = FBuf.Get()[7] + (FBuf.Get()[8] << 8);
					QServ.Set(FBuf.Get(), 24);
					byte[] array = new byte[8];
					Array.Copy(FBuf.Get(), 12, array, 0, 8);
					Array.Reverse(array);
					NServ = BitConverter.ToUInt64(array, 0);
					tHasptype.Set(FBuf.Get(), payloadLength + 8);
					// This MAC covers every byte of FBuf except its 16-byte trailer.
					calcCRC(FBuf, FBuf.Length - 16, haspKey, ref haspKey);
					if (CheckCRC(haspKey, tHasptype))
					{
						byte pClass = FBuf.Get()[2];
						haspKey.HaspInit();
                        DISCPaket(haspKey, pClass, ref SendBuf);
                        DrawLog(LOG_LEVEL_PROCESS, TransportID, string.Format(CommonResource.logSend, "Disc"));
						int sentLength = Client.Send(SendBuf.Get(), SendBuf.Length, SocketFlags.None);
						DrawLog(LOG_LEVEL_PROCESS, TransportID, string.Format(CommonResource.txtSended, sentLength.ToString(), SendBuf.Length.ToString()));
						// A fresh client nonce and random value are drawn for each login. Q1 is
						// kept in a field because GetKey needs it later to rebuild the session
						// key.
						N1 = RandomN1();
						Q1 = RandomQ1();
						hkey.HaspInit();
                        byte prand = 241;
						// Argument order matters. NServ fills the N1 slot, which the proof
						// increments. N1 fills the N2 slot, which is sent in clear. QServ is the
						// Q2 value of the key derivation.
						SendKey(prand, NServ, N1, Q1, QServ, FUser, FPsw, hkey, ref SendBuf);
						WorkState = 1;
						DrawLog(LOG_LEVEL_PROCESS, TransportID, string.Format(CommonResource.logSend, "Login#PSW"));
						int len3 = Client.Send(SendBuf.Get(), SendBuf.Length, SocketFlags.None);
						DrawLog(LOG_LEVEL_PROCESS, TransportID, string.Format(CommonResource.txtSended, len3.ToString(), SendBuf.Length.ToString()));
						// flState 2 waits for ReadCallback to deliver the server's reply.
						flState = 2;
					}
				}
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Routes every message through WWErrors.ToConsole with its level and transport id.
		/// </summary>
		private void DrawLog(int inLogLevel, int inTransport, string MessageIn)
		{
			WWErrors.ToConsole(inLogLevel, inTransport, MessageIn);
		}

		/// <summary>
		/// Returns the index of the first 0x7E byte, the sync value that starts every header.
		/// Offset is untouched when none is found.
		/// </summary>
		private bool Find7E(byte[] InBuff, int InBuffLen, ref int Offset)
		{
			for (int i = 0; i < InBuffLen; i++)
			{
				if (InBuff[i] == 126)
				{
					Offset = i;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Completes an asynchronous receive and appends the bytes to TmpBuff. Once a whole frame
		/// is buffered, it copies the frame to FBuf and sets flState 6 for FlagStateTimer. At most
		/// one frame is taken per callback. A new receive is posted only when this one returned
		/// data and the socket is still connected.
		/// </summary>
		private void ReadCallback(IAsyncResult ar)
		{
			int Offset = 0;
			int bytesRead = 0;
			
            if ((Client != null) && Client.Connected)
            {
                // EndReceive is called only on a live socket. Otherwise bytesRead stays 0, no new
                // receive is posted, and the loop stops.
                try
                {
                    bytesRead = Client.EndReceive(ar);
                }
                catch (Exception ex)
                {
                    DrawLog(LOG_LEVEL_ERROR, TransportID, string.Format(CommonResource.logErrGetData, ex));
                    if (Client.Connected)
                        Client.Close();
                }
            }
            if (bytesRead > 0)
            {
                DrawLog(LOG_LEVEL_PROCESS, TransportID, string.Format(CommonResource.logGet1, bytesRead.ToString()));
                TmpBuffLen += bytesRead;
            }
            try
            {
                if (Find7E(TmpBuff, TmpBuffLen, ref Offset))
                {
                    DrawLog(LOG_LEVEL, TransportID, CommonResource.logFindMarkerStart);
                    // The length in header bytes 6 and 7 is read only once the 8-byte header and
                    // room for the 16-byte MAC are buffered.
                    if ((Offset + 8 + 16) <= TmpBuffLen)
                    {
                        DrawLog(LOG_LEVEL, TransportID, string.Format(CommonResource.isAllHeader, Offset, TmpBuffLen));
                        // Big-endian payload length: bytes 00 30 mean 48, so the frame needs
                        // Offset + 72 buffered bytes.
                        int payloadLength = (TmpBuff[Offset + 6] << 8) + TmpBuff[Offset + 7];
                        if ((Offset + 8 + 16 + payloadLength) <= TmpBuffLen)
                        {
                            DrawLog(LOG_LEVEL, TransportID, string.Format(CommonResource.isAllPacket, Offset, payloadLength, TmpBuffLen));
                            FBuf.Init();
                            FBuf.AddBuffer(TmpBuff, (24 + payloadLength));
                            // Drops the bytes up to the end of this frame and shifts any remainder
                            // to the front, so the next receive appends after it.
                            TmpBuffLen -= ((Offset + 8 + 16) + payloadLength);
                            Array.Copy(TmpBuff, Offset + 8 + 16 + payloadLength, TmpBuff, 0, TmpBuffLen);
                            flState = 6;
                        }
                    }
                    else
                    {
                        DrawLog(LOG_LEVEL, TransportID, CommonResource.errGetHeader + (Offset + 8 + 16).ToString() + " TmpBuffLen:" + TmpBuffLen.ToString());
                    }
                }
                if (bytesRead > 0 && Client.Connected)
                {
                    // 0x4000 is the 16384-byte capacity, so the count is the space left after the
                    // bytes kept.
                    Client.BeginReceive(TmpBuff, TmpBuffLen, (0x4000 - TmpBuffLen), SocketFlags.None, ReadCallback, null);
                }
            }
            catch(Exception ex)
            {
                DrawLog(LOG_LEVEL_ERROR, TransportID, string.Format(CommonResource.logErrGetData, ex));
                if (Client.Connected)
                    Client.Close();
            }
        }

		/// <summary>
		/// Rebuilds haspKey from Q1, QServ and the stored credentials, then builds the graph (9) or
		/// energy (7) frame into SendBuf with it. It sends synchronously and logs the sent byte
		/// count and a hex dump of the frame.
		/// </summary>
		private void SendSocketData(int Param_id)
		{
			DrawLog(LOG_LEVEL_PROCESS, TransportID, CommonResource.logSendData);
			GetKey(Q1, QServ, FUser, FPsw, ref haspKey);
			if (Param_id == 9)
			{
				SendDataGraph(haspKey, ref SendBuf);
			}
			if (Param_id == 7)
			{
				SendDataSUT(haspKey, ref SendBuf);
			}
			// The wait states are set before Send, so a reply that ReadCallback handles during the
			// send keeps its flState 6.
			flState = 2;
			WorkState = 4;
			string sendInfo = CommonResource.logForSend + ": " + SendBuf.Length + " Param_id=" + Param_id;
			// BitConverter formats bytes as "7E-00-…"; the dashes are turned into spaces.
			string bufferDump = CommonResource.cBufer + ":  " + BitConverter.ToString(SendBuf.Get(), 0, SendBuf.Length).Replace('-', ' ');
			int sentLength = Client.Send(SendBuf.Get(), SendBuf.Length, SocketFlags.None);
			DrawLog(LOG_LEVEL_PROCESS, TransportID, sendInfo + CommonResource.cRealySend + ": " + sentLength);
			DrawLog(LOG_LEVEL_PROCESS, TransportID, bufferDump);
		}

		/// <summary>
		/// Only stores the target and credentials and sets flState 1. The actual BeginConnect
		/// happens on the next FlagStateTimer tick.
		/// </summary>
		public void SocketConnect(string IP, int Port, string User, string Psw)
		{
			FUser = User;
			FPsw = Psw;
			FPort = Port;
			FAdres = IP;
			flState = 1;
			DrawLog(LOG_LEVEL_PROCESS, TransportID, "Conecting " + IP + "...");
		}

		/// <summary>
		/// Runs on a socket thread. Success sets flState 5 so the timer starts receiving; failure
		/// sets 4 so it reports WrongConnection.
		/// </summary>
		private void ConnectCallback(IAsyncResult ar)
		{
			try
			{
				Client.EndConnect(ar);
				flState = 5;
				DrawLog(LOG_LEVEL_PROCESS, TransportID, "Connect");
			}
			catch (Exception arg)
			{
				DrawLog(LOG_LEVEL_ERROR, TransportID, CommonResource.cConnectionError2 + ": " + arg);
				flState = 4;
			}
		}

		/// <summary>
		/// Runs one send session for a task and returns its outcome. It resets per-run fields,
		/// loads or restores feeder data by the task's manual step, and puts the consolidated data
		/// integrity into DataResult. It then connects, polls FlagStateTimer and records an archive
		/// request. OuterSignal stays NotReady when loading throws, or when SendFullDataOnly is set
		/// and consolidation reports DataError.
		/// </summary>
		public UPPD2Results SendActiveOBJ(MailTaskRecord inTask, STransportInfo inTaskTransport, string fileName, ref SMaketProcessingResult DataResult)
		{
			OuterSignal = UPPD2Results.NotReady;
			ObjectsIDList = null;
			ObjectCounter = 0;
			Date = inTask.ReportTime;
			flPRM = 0;
			TaskDescription = inTask;
			try
			{
				SUTData.Clear();
				if (GraphData != null)
				{
					GraphData.Clear();
				}
				if (TaskDescription.UPPDManualStep != UPPDManualStep.UPPD_DATA_SENDING)
				{
					// Loads 25 values per feeder, the same as IntCnt. Each feeder then becomes one
					// energy record holding just its SumVal and SumRCode.
					GraphData = Program.dbManager.GetFiderDataGR_UPPDByTask(TaskDescription, Date, 25);
					SUTData = new FiderDataEnergy_UPPD(new byte[]
					{
						1
					});
					foreach (FiderGrUPPDInfo fiderGrUPPDInfo in GraphData)
					{
						FiderDataEnergy_UPPDRecord v = new FiderDataEnergy_UPPDRecord(1)
						{
							Channel = fiderGrUPPDInfo.Channel,
							Val = 
							{
								[0] = fiderGrUPPDInfo.SumVal
							},
							RCode = 
							{
								[0] = fiderGrUPPDInfo.SumRCode
							}
						};
						SUTData.AddData(v);
					}
				}
			}
			catch (Exception ex)
			{
				DrawLog(LOG_LEVEL_ERROR, TransportID, "Exception - " + ex.Message);
				return OuterSignal;
			}
			// At the asking step the loaded data is saved through dbManager, and CompleteOk is
			// returned without connecting.
			if (TaskDescription.UPPDManualStep == UPPDManualStep.UPPD_DATA_ASKING)
			{
				Program.dbManager.SaveUPPDManualData(GraphData);
				DrawLog(LOG_LEVEL_ERROR, TransportID, CommonResource.logCreateDataUPPD);
				return UPPD2Results.CompleteOk;
			}
			// At the sending step the saved data is restored into SUTData and GraphData. It is
			// also written to fileName through PMaketUPPD in KOI8-R before being sent.
			if (TaskDescription.UPPDManualStep == UPPDManualStep.UPPD_DATA_SENDING)
			{
				Program.dbManager.RestoreUPPDManualData(ref SUTData, ref GraphData);
				FileStream output = new FileStream(fileName, FileMode.Create);
				Encoding encoding = Encoding.GetEncoding("KOI8-R");
				StreamWriter outputStream;
				if (encoding == null)
				{
					outputStream = new StreamWriter(output);
				}
				else
				{
					outputStream = new StreamWriter(output, encoding);
				}
				new PMaketUPPD(inTask).DoDeParsingCommon(GraphData, inTask.ReportTime, outputStream, true, true, inTask.ObjectId, inTask.Without4950HH, inTask.TransportId);
                outputStream.Close();
				DrawLog(LOG_LEVEL_ERROR, TransportID, CommonResource.logModifData);
			}
			// Collects each feeder's DataIntegrity for MPRConsolidation. A result code of 0 at
			// index 24, the 25th interval, becomes 132 before sending.
			SMaketProcessingResult[] array = new SMaketProcessingResult[GraphData.Count];
			int feederIndex = 0;
			foreach (FiderGrUPPDInfo fiderGrUPPDInfo2 in GraphData)
			{
				array[feederIndex++] = fiderGrUPPDInfo2.DataIntegrity;
				if (fiderGrUPPDInfo2.RCode[24] == 0)
				{
					fiderGrUPPDInfo2.RCode[24] = 132;
				}
			}
			DataResult = Program.dbManager.MPRConsolidation(array);
			if (DataResult.ReturnCode == eMaketReturnCode.DataError && TaskDescription.SendFullDataOnly)
			{
				return OuterSignal;
			}
			SocketConnect(inTaskTransport.UPPDServerAddress, inTaskTransport.UPPDServerPort, inTaskTransport.UPPDUser, inTaskTransport.UPPDPassword);
			TimerExitFlag = false;
			// The deadline is fixed before polling starts. The loop also ends on CompleteOk or
			// when TimerExitFlag is raised.
			DateTime t = DateTime.Now.AddMinutes(Config.Instance.UPPDSessionTimeout);
            while (!TimerExitFlag)
			{
                // Each pass sleeps 500 ms, then runs one FlagStateTimer step on this thread, while
                // socket callbacks update flState from other threads.
                System.Threading.Thread.Sleep(500);
                FlagStateTimer();
                if (OuterSignal == UPPD2Results.CompleteOk || DateTime.Now >= t)
                {
                    break;
                }
			}
			// Runs whatever the session's outcome.
			DataResult.DataArchiveRequest = Program.dbManager.setArchivDataGPRequest(GraphData, inTask, 25);
			return OuterSignal;
		}

		/// <summary>
		/// Disconnect(true) leaves the socket reusable; a failure is only logged.
		/// </summary>
		private void SocketUnConnect()
		{
			try
			{
				Client.Disconnect(true);
			}
			catch (Exception ex)
			{
				DrawLog(LOG_LEVEL_ERROR, TransportID, "Exception - " + ex.Message);
			}
		}

        private static System.Threading.ManualResetEvent connectDone = new System.Threading.ManualResetEvent(false);
        private static System.Threading.ManualResetEvent sendDone = new System.Threading.ManualResetEvent(false);
        private static System.Threading.ManualResetEvent receiveDone = new System.Threading.ManualResetEvent(false);




        /// <summary>
        /// Fixed 16-byte holder for keys, random values and MACs. Set copies only when the source
        /// has exactly 16 bytes, or 16 bytes remain after Offset; otherwise the old contents stay.
        /// Get returns the internal array itself, so writing to it changes the holder.
        /// </summary>
        public class THasptype
        {
            public THasptype()
            {
            }

            public int KeyLength
            {
                get
                {
                    return Length;
                }
            }

            public byte[] Get()
            {
                return Data;
            }

            public void Set(byte[] InBuff)
            {
                if (InBuff.Length == Length)
                {
                    InBuff.CopyTo(Data, 0);
                }
            }

            public void Set(byte[] InBuff, int Offset)
            {
                if (InBuff.Length - Offset >= Length)
                { 
                    Array.Copy(InBuff, Offset, Data, 0, Length);
                }
            }

            public void HaspInit()
            {
                for (int i = 0; i < Length; i++)
                {
                    Data[i] = 0;
                }
            }

            /// <summary>
            /// Static, so every instance uses the same size; 16 bytes is the length of an MD5
            /// digest.
            /// </summary>
            private static int Length = 16;

            private byte[] Data = new byte[Length];
        }

        /// <summary>
        /// Append-only frame builder over a fixed 16384-byte array. Each Add method returns without
        /// writing when the data would reach the limit, so data that does not fit is dropped
        /// without an error. Length counts the valid bytes, and Init resets it without clearing the
        /// array.
        /// </summary>
        public class TDatabuf
        {
            public TDatabuf()
            {
                Length = 0;
            }

            /// <summary>
            /// Pads with zeros to the next multiple of four: Length 30 becomes 32, and 32 stays 32.
            /// </summary>
            public void SetByFourByte()
            {
                if ((Length % 4) != 0)
                {
                    int i2 = (Length - Length % 4 + 4);
                    for (int i = Length; i < i2; i++)
                    {
                        Data[i] = 0;
                    }
                    Length = i2;
                }
            }

            public void Init()
            {
                Length = 0;
            }

            public void AddByte(byte InData)
            {
                // The >= test means the last array slot is never filled.
                if (Length + 1 >= BuffMaxLen)
                {
                    return;
                }
                Data[Length++] = InData;
            }

            /// <summary>
            /// Overwrites a byte already written, which is how the length is patched into header
            /// bytes 6 and 7. Offsets at or past Length are ignored.
            /// </summary>
            public void AddByteDirectly(byte InData, int Offset)
            {
                if (Offset >= Length)
                {
                    return;
                }
                Data[Offset] = InData;
            }

            public void AddBuffer(byte[] InBuffer, int InDataLen)
            {
                if (Length + InDataLen >= BuffMaxLen)
                {
                    return;
                }
                Array.Copy(InBuffer, 0, Data, Length, InDataLen);
                Length += InDataLen;
            }

            public void AddBuffer(TUPPDTitle InBuffer)
            {
                if (Length + 8 >= BuffMaxLen)
                {
                    return;
                }
                // Header fields go out in declaration order, one byte each, 8 bytes in all.
                Data[Length++] = InBuffer.sync;
                Data[Length++] = InBuffer.prio;
                Data[Length++] = InBuffer.prand;
                Data[Length++] = InBuffer.vchan;
                Data[Length++] = InBuffer.typei;
                Data[Length++] = InBuffer.seq;
                Data[Length++] = InBuffer.infh;
                Data[Length++] = InBuffer.infl;
            }

            public void AddBuffer(ulong InBuffer)
            {
                if (Length + 8 >= BuffMaxLen)
                {
                    return;
                }
                // Reverses the bytes in place, so the ulong is written in the opposite of host
                // order.
                Array.Copy(BitConverter.GetBytes(InBuffer), 0, Data, Length, 8);
                Array.Reverse(Data, Length, 8);
                Length += 8;
            }

            public void AddBuffer(int InBuffer)
            {
                if (Length + 4 >= BuffMaxLen)
                {
                    return;
                }
                // Written in host order; callers pass values through TD first when they need them
                // reversed.
                Array.Copy(BitConverter.GetBytes(InBuffer), 0, Data, Length, 4);
                Length += 4;
            }

            public void AddBuffer(double InBuffer)
            {
                if (Length + 8 >= BuffMaxLen)
                {
                    return;
                }
                Array.Copy(BitConverter.GetBytes(InBuffer), 0, Data, Length, 8);
                Length += 8;
            }

            public void AddBuffer(THasptype InBuffer)
            {
                if (Length + InBuffer.KeyLength >= BuffMaxLen)
                {
                    return;
                }
                AddBuffer(InBuffer.Get(), InBuffer.KeyLength);
            }

            /// <summary>
            /// The seven int fields in order, 28 bytes, already reversed by TD.
            /// </summary>
            public void AddBuffer(TUPPDBODYA InBuffer)
            {
                if (Length + 28 >= BuffMaxLen)
                {
                    return;
                }
                AddBuffer(InBuffer.prio);
                AddBuffer(InBuffer.lifetime);
                AddBuffer(InBuffer.data_id);
                AddBuffer(InBuffer.group_id);
                AddBuffer(InBuffer.obj_id);
                AddBuffer(InBuffer.part_cnt);
                AddBuffer(InBuffer.data_tag);
            }

            /// <summary>
            /// Four ints in order, 16 bytes.
            /// </summary>
            public void AddBuffer(TGraphTitle InBuffer)
            {
                if (Length + 16 >= BuffMaxLen)
                {
                    return;
                }
                AddBuffer(InBuffer.chan_cnt);
                AddBuffer(InBuffer.int_cnt);
                AddBuffer(InBuffer.ts);
                AddBuffer(InBuffer.fract);
            }

            public void AddBuffer(TEnergyTitle InBuffer)
            {
                if (Length + 16 >= BuffMaxLen)
                {
                    return;
                }
                AddBuffer(InBuffer.chan_cnt);
                AddBuffer(InBuffer.tz_cnt);
                AddBuffer(InBuffer.ts);
                AddBuffer(InBuffer.fract);
            }

            /// <summary>
            /// Graph data section: a 4-byte channel id per feeder, then ChanCount 8-byte values per
            /// feeder, then ChanCount result-code bytes per feeder. Example: 2 feeders and
            /// ChanCount 25 give 8 + 400 + 50 = 458 bytes. Each section has its own space check,
            /// and a failed check returns with the earlier sections already written.
            /// </summary>
            public void AddBuffer(ArrayList InBuffer, int ChanCount)
            {
                if (Length + InBuffer.Count * 4 >= BuffMaxLen)
                {
                    return;
                }
                foreach (FiderGrUPPDInfo fiderGrUPPDInfo in InBuffer)
                {
                    AddBuffer(TD(fiderGrUPPDInfo.Channel));
                }
                if (Length + InBuffer.Count * 8 >= BuffMaxLen)
                {
                    return;
                }
                foreach (FiderGrUPPDInfo fiderGrUPPDInfo2 in InBuffer)
                {
                    for (int i = 0; i < ChanCount; i++)
                    {
                        AddBuffer(TD(fiderGrUPPDInfo2.Val[i]));
                    }
                }
                if (Length + InBuffer.Count >= 16384)
                {
                    return;
                }
                foreach (FiderGrUPPDInfo fiderGrUPPDInfo3 in InBuffer)
                {
                    for (int i = 0; i < ChanCount; i++)
                    {
                        AddByte(fiderGrUPPDInfo3.RCode[i]);
                    }
                }
            }

            /// <summary>
            /// Energy section: the channel ids, then InBuff.Count zero bytes padded to four, then
            /// InBuff.Count reversed values and InBuff.Count result codes per record. Example, one
            /// record with Count 1: 4 + 1 padded to 8, then 8 value bytes and 1 code byte. A failed
            /// space check returns with the earlier stages already written.
            /// </summary>
            public void AddBuffer(FiderDataEnergy_UPPD InBuff)
            {
                if (Length + InBuff.Data.Count * 4 >= BuffMaxLen)
                {
                    return;
                }
                foreach (FiderDataEnergy_UPPDRecord record in InBuff.Data)
                {
                    AddBuffer(TD(record.Channel));
                }
                for (int i = 0; i < InBuff.Count; i++)
                {
                    AddByte(0);
                }
                SetByFourByte();
                if (Length + InBuff.Data.Count * 8 * InBuff.Count >= BuffMaxLen)
                {
                    return;
                }
                foreach (FiderDataEnergy_UPPDRecord record1 in InBuff.Data)
                {
                    for (int i = 0; i < InBuff.Count; i++)
                    {
                        AddBuffer(TD(record1.Val[i]));
                    }
                }
                if ((Length + (InBuff.Data.Count * InBuff.Count)) >= BuffMaxLen)
                {
                    return;
                }
                foreach (FiderDataEnergy_UPPDRecord record2 in InBuff.Data)
                {
                    for (int i = 0; i < InBuff.Count; i++)
                    {
                        AddByte(record2.RCode[i]);
                    }
                }
            }

            public byte[] Get()
            {
                return Data;
            }

            private const int BuffMaxLen = 16384;

            /// <summary>
            /// Public and writable; readers take it as the count of valid bytes in Data.
            /// </summary>
            public int Length;

            private byte[] Data = new byte[BuffMaxLen];
        }

        /// <summary>
        /// 16-byte title of an energy frame, with fields stored already reversed by TD.
        /// </summary>
        public struct TEnergyTitle
        {
            public int chan_cnt;
            public int tz_cnt;
            public int ts;
            public int fract;
        }

        public struct TGraphTitle
        {
            public int chan_cnt;
            public int int_cnt;
            public int ts;
            public int fract;
        }

        /// <summary>
        /// Seven ints, 28 bytes, that follow the bytes 00 00 01 04 in data frames.
        /// </summary>
        public struct TUPPDBODYA
        {
            public int prio;
            public int lifetime;
            public int data_id;
            public int group_id;
            public int obj_id;
            public int part_cnt;
            public int data_tag;
        }

        /// <summary>
        /// 8-byte frame header. Frames built here always set sync to 126 (0x7E), the byte Find7E
        /// looks for. infh and infl hold the big-endian payload length.
        /// </summary>
        public struct TUPPDTitle
        {
            public byte sync;
            public byte prio;
            public byte prand;
            public byte vchan;
            public byte typei;
            public byte seq;
            public byte infh;
            public byte infl;
        }

		private const int LOG_LEVEL_ERROR = 1;

		private const int LOG_LEVEL_PROCESS = 2;

		private const int LOG_LEVEL = 3;

		/// <summary>
		/// Session outcome, checked by SendActiveOBJ's loop and returned to its caller.
		/// </summary>
		public UPPD2Results OuterSignal;

		private const int MaxBuffSize = 16384;

		/// <summary>
		/// Param_id values for SendSocketData: 9 builds the graph frame, 7 the energy frame.
		/// </summary>
		private const int p_LP = 9;

		private const int p_Energy = 7;

        /// <summary>
        /// Values of flState as FlagStateTimer reads them; 6 means a frame is waiting in FBuf.
        /// </summary>
        private const int flUnstate = 0;

        private const int flConnect = 1;

        private const int flConnecting = 3;

        private const int flWait = 2;

        private const int flNotConnect = 4;

        private const int flYConnect = 5;

        private const int flDecodePacket = 6;

        /// <summary>
        /// Values per feeder in a graph frame, the same 25 used when GraphData is loaded.
        /// </summary>
        private int IntCnt = 25;

        private FiderDataEnergy_UPPD SUTData;

        private ArrayList GraphData;

        private Random Rnd = new Random();

        private byte flState;

        private string FAdres;

        private int FPort;

        /// <summary>
        /// Key for frame MACs. It is cleared during the handshake and later replaced in
        /// SendSocketData by the derived session key. calcCRC also writes the MACs of received
        /// frames into it.
        /// </summary>
        private THasptype haspKey = new THasptype();

        /// <summary>
        /// Holds the last complete frame copied by ReadCallback.
        /// </summary>
        private TDatabuf FBuf = new TDatabuf();

        private TDatabuf SendBuf = new TDatabuf();

        /// <summary>
        /// Handshake progress: 0 awaits the server's first frame, 1 means login sent, 2 checks the
        /// login reply, 3 means Disc sent and 4 means a data frame sent.
        /// </summary>
        private int WorkState;

        private ulong N1;

        private ulong NServ;

        private THasptype Q1 = new THasptype();

        private THasptype QServ = new THasptype();

        /// <summary>
        /// Receive buffer; TmpBuffLen counts the valid bytes at its start.
        /// </summary>
        private byte[] TmpBuff = new byte[MaxBuffSize];

        private string FUser;
        
        private string FPsw;

        private bool TimerExitFlag;

        private int TmpBuffLen;

        /// <summary>
        /// SendActiveOBJ resets it to null. While it is null, FlagStateTimer sends the data frames
        /// in sequence.
        /// </summary>
        private int[] ObjectsIDList;

        private DateTime Date;

        private int ObjectCounter;

        /// <summary>
        /// Number of data frames sent in the current session; reaching 2 ends the session.
        /// </summary>
        private int flPRM;

        private MailTaskRecord TaskDescription;

        private int TransportID;
	}
}
