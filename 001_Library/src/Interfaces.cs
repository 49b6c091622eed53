/*
 * IServer is what clients call on the hub, IClient what the hub calls on each client.
 */
using Library;

namespace Interfaces {
  public interface IServer {
    void NotityOthersWithInformation(string message);
  }

  public interface IClient {
    void GetInformation(Information information);
  }
}
