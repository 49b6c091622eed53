/*
 * Entry point: builds a client for a fixed hub address and runs its input loop.
 */
namespace Client
{
    class Program
    {
        static void Main(string[] args)
        {
            ClientApplication clientApplication = new ClientApplication("http://localhost:8080");
            clientApplication.Run();
        }
    }
}
