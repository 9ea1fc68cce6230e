/*
 * Numeric codes for remote request kinds, response kinds and response errors, nested as enums in
 * an abstract class that has no members of its own.
 */
namespace ARM
{
    public abstract class ecRemote
    {
        public enum ResponseType
        {
            Unknown = 0,
            Normal = 6,
            MeterTime = 7,
            RelayState = 8,
            CloseConnection = 10,
            MeterUserString = 16,
            /// <summary>
            /// Shares the value 126 with RequestType.DLMSData.
            /// </summary>
            DLMSData = 126,
            Error = 255
        }

        public enum ResponseError
        {
            None = 0,
            WrongInterval= 1,
            FiderNotFound = 2,
            Exception = 3,
            ReadMeterError = 4,
            ReadMeterHandshakeError = 5,
            ReadMeterUnknownCommand = 6,
            IncorrectCommandParameters = 7,
            PortIsBusy = 8,
            
            /// <summary>
            /// The codes from 253 up are generic failures, kept apart from the command-specific
            /// codes 1 to 8 above.
            /// </summary>
            UnsupportedVersion = 253,
            UnknownCommand = 254,
            Error = 255
        }

        public enum RequestType
        {
            Unknown = 0,
            /// <summary>
            /// Get and set pairs have separate codes, e.g. 19 reads the meter time and 23 sets it.
            /// </summary>
            GetMeterTime = 19,
            GetRelayState = 20,
            SetRelayState = 21,
            SetMeterTime = 23,
            GetMeterUserString= 29,
            SetMeterUserString= 30,
            GetMeterParams = 31,
            SetMeterParams = 32,
            ExecAlarm = 33,
            GetEnergyParam = 34,
            SetTU = 35,
            DLMSData = 126
        }
    }
}
