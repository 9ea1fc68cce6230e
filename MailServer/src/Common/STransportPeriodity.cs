/*
 * Schedule settings for one transport and direction: period, weekly schedule, retry count, and an
 * interval whose start and finish are kept as strings.
 */
namespace Common
{
    public struct STransportPeriodity
    {
        public int TransportId;
        public TransferDirections Direction;
        public int Periodity;
        public int WeekSchedule;
        public int RetryNumber;
        public string IntervalStart;
        public string IntervalFinish;
        public bool Continuously;
        public bool SendToFirstSuccess;
    }
}
