/*
 * Result codes for packet, protocol, connection, port, file, database and meter operations.
 * NO_ERRORS is 0, and each nonzero value names a specific problem or stop reason.
 */
#region using
using System;
#endregion

namespace ARM
{
    public enum ecErrors
    {
      
      /// <summary>
      /// Zero is the only code without a problem, so checks against NO_ERRORS depend on it staying
      /// 0.
      /// </summary>
      NO_ERRORS                      =  0,
      PacketTooShort                 =  1,
      BadStartChar                   =  2,
      BadProtocolConfig              =  3,
      BadStopChar                    =  4,
      BadBufferPointer               =  5,
      BadCheckSum                    =  6,
      SizeOutOfRange                 =  7,
      UnknownType                    =  8,
      BadLinkAddres                  =  9,
      BufferTooShort                 =  10,
      NotSuported                    =  11,
      BadNetworkStream               =  12,
      ReadError                      =  13,
      MakePackError                  =  14,
      WriteError                     =  15,
      RequestFinished                =  16,
      ProcessDataExcption            =  17,
      /// <summary>
      /// Values 18 and 19 are unassigned, so the codes jump from 17 to 20.
      /// </summary>
      NoRequests                     =  20,
      SyncMaxError                   =  21,
      Exception                      =  22,
      ConnectionTimeLimit            =  23,
      WrongCommonAsduAdress          =  24,
      FileOperationError             =  25,
      NoClient                       =  26,
      CreateConnectionFail           =  27,
      DataBaseParametrError          =  28,
      CloseConnectionFail            =  29,
      ParametrError                  =  30,
      PortNotFound                   =  31,
      UnknownResult                  =  32,
      InitError                      =  33,
      HandShakeError                 =  34,
      DataBaseConnectionError        =  35,
      PortError                      =  36,
      DataBaseWriteError             =  37,
      CloseDeviceError               =  38,
      Cancel                         =  39,
      NotFullData                    =  40,
      /// <summary>
      /// This is a busy variant of CreateConnectionFail (27), numbered separately as 41.
      /// </summary>
      CreateConnectionFail_Busy      =  41,
      NoReadData                     =  42,
      CrcError                       =  43,
      NoMetersFound                  =  44,
      /// <summary>
      /// MeterTimeDiff sits apart at 100, leaving 45 to 99 unused.
      /// </summary>
      MeterTimeDiff                  =  100,
    }
}
