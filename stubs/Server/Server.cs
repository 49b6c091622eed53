/*
 * Stand-in for the chat server the client talks to: self-hosts the hub MyHub, which passes each
 * line on to the other clients.
 */
using System;
using Interfaces;
using Library;
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Hosting;
using Owin;

namespace Server {
  public class MyHub : Hub<IClient>, IServer {
    public void NotityOthersWithInformation(string message) {
      Clients.Others.GetInformation(new Information(Context.ConnectionId, message));
    }
  }

  static class Program {
    static void Main() {
      using (WebApp.Start("http://localhost:8080", app => app.MapSignalR())) {
        Console.WriteLine("Server listening at http://localhost:8080");
        Console.ReadLine();
      }
    }
  }
}
