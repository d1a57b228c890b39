/*
 * Declares a product enum, a device contract that takes raw received bytes and a close call, and
 * result codes.
 */
namespace DranoZa
{
  public enum ProductMajor
  {
    A850 = 850
  }

  public interface IDevice
  {
    void DispatchRx(byte[] input);
    void OnClose();
  }

  public enum ResultValue
  {
    none = 0, OK = 1, Broken = 2, Expired = 3, WrongVersion = 4, SML_OK = 5, SML_decrypt_fail = 6, CHECKSUM = 7, RANGE = 8, TIMEOUT = 9
  }
}
