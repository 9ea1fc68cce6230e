/*
 * Task outcome codes; ConnectionError is an alias for TransportError (0).
 */
namespace Common
{
  public enum ETaskResult
  {
      TransportError = 0,
      DataError,
      AllOk,
      DataNotArrived,
      ParallelProcessing,
      ConnectionError = TransportError
  }
}
