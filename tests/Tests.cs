/*
 * Tests Information's ToString format and ClientApplication's console loop, once against a real
 * hub process and once against an unreachable port, redirecting Console input and output to drive
 * and observe it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Client;
using Library;
using Xunit;

public class Tests {
  [Fact]
  public void InformationKeepsIdAndTimeButNotNameAndValue() {
    var info = new Information("a", "b");
    var stamp = $"{info.TimeStamp} {{{info.UniqueId}}}";
    Assert.Equal("a: b, " + stamp, info.ToString());
    info.Name = "n";
    info.Value = "v";
    Assert.Equal("n: v, " + stamp, info.ToString());
    Assert.NotEqual(Guid.Empty, info.UniqueId);
  }

  [Fact]
  public void LineTypedInOneClientPrintsInTheOther() {
    var server = Process.Start(new ProcessStartInfo("mono", "../../../../stubs/Server/bin/Debug/net48/Server.exe") { RedirectStandardInput = true, RedirectStandardOutput = true });
    try {
      // Waits for the server's listening line so the clients connect only once the hub is up.
      server.StandardOutput.ReadLine();
      var output = new StringWriter();
      Console.SetOut(output);
      // This client only receives, and its printed line lands in the shared StringWriter.
      new ClientApplication("http://localhost:8080");
      var sender = new ClientApplication("http://localhost:8080");
      Console.SetIn(new StringReader("hello\nesc\nafter\n"));
      sender.Run();
      // Run must stop at esc, leaving the last line unread.
      Assert.Equal("after", Console.ReadLine());
      // Delivery is asynchronous, so this polls for up to five seconds.
      Assert.True(SpinWait.SpinUntil(() => output.ToString().Contains(": hello, "), 5000));
    } finally {
      server.Kill();
    }
  }

  [Fact]
  public async Task WithoutServerErrorsArePrintedAndEndOfInputQuits() {
    var output = new StringWriter();
    Console.SetOut(output);
    Console.SetIn(new StringReader("hello\n"));
    var client = new ClientApplication("http://localhost:1");
    // Nothing listens on port 1, and the timeout fails the test if Run never ends.
    await Task.Run(client.Run).WaitAsync(TimeSpan.FromSeconds(5));
    Assert.Contains("There was an error opening the connection", output.ToString());
    Assert.Contains("ERROR: Could not send message.", output.ToString());
  }
}
