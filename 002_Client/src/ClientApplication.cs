/*
 * Connects a console client to a SignalR hub named MyHub and prints every Information the hub
 * pushes. It then sends each typed line to the hub until ESC or end of input. The constructor
 * finishes setup before Run can be called.
 */
using Interfaces;
using Microsoft.AspNet.SignalR.Client;
using System;
using Library;

namespace Client
{
    public class ClientApplication
    {
        IHubProxy<IServer,IClient> Proxy { get; set; }
        HubConnection HubConnection { get; set; }
        string Url { get; set; }

        public ClientApplication(string url)
        {
            Url = url;
            // Setup waits for the start attempt to finish, so Run never begins while the
            // connection is still opening.
            SetupClient();
        }
        public void Run()
        {
            while (true)
            {
                var message = Console.ReadLine();
                // ReadLine returns null at end of input, which quits just as ESC does.
                if (message == null || message.ToUpper() == "ESC") break;

                try
                {
                    // Waiting on each call sends lines one at a time and in order; a failed send
                    // is reported and the loop continues.
                    Proxy.CallAsync(hub => hub.NotityOthersWithInformation(message)).Wait();
                }
                catch(Exception)
                {
                    Console.WriteLine("ERROR: Could not send message.");
                }

            }
        }
        protected void SetupClient()
        {
            HubConnection = new HubConnection(Url, useDefaultUrl: true);
            Proxy = HubConnection.CreateHubProxy<IServer, IClient>("MyHub");
            Proxy.SubscribeOn<Information>(hub => hub.GetInformation, info => Console.WriteLine(info));
            // A failed start is only printed, not thrown, so construction still succeeds.
            HubConnection.Start().ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    if (task.Exception != null)
                    {
                        Console.WriteLine("There was an error opening the connection:{0}",
                                          task.Exception.GetBaseException());
                    }
                }
                else
                {
                    Console.WriteLine("Connected");
                }
            }).Wait();
        }
    }
}
