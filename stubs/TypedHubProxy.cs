/*
 * Stand-in for the unserved SignalR.Client.TypedHubProxy package: takes hub method names from
 * expressions and hands the calls on to SignalR's untyped IHubProxy.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace Microsoft.AspNet.SignalR.Client {
  public interface IHubProxy<TServer, TClient> {
    Task CallAsync(Expression<Action<TServer>> call);
    IDisposable SubscribeOn<T>(Expression<Func<TClient, Action<T>>> method, Action<T> callback);
  }

  public static class TypedHubProxyExtensions {
    public static IHubProxy<TServer, TClient> CreateHubProxy<TServer, TClient>(this HubConnection connection, string hubName) {
      return new TypedHubProxy<TServer, TClient>(connection.CreateHubProxy(hubName));
    }
  }

  class TypedHubProxy<TServer, TClient>(IHubProxy proxy) : IHubProxy<TServer, TClient> {
    public Task CallAsync(Expression<Action<TServer>> call) {
      var body = (MethodCallExpression)call.Body;
      var args = body.Arguments.Select(arg => Expression.Lambda(arg).Compile().DynamicInvoke()).ToArray();
      return proxy.Invoke(body.Method.Name, args);
    }

    public IDisposable SubscribeOn<T>(Expression<Func<TClient, Action<T>>> method, Action<T> callback) {
      // A method group compiles to CreateDelegate called on its MethodInfo.
      var create = (MethodCallExpression)((UnaryExpression)method.Body).Operand;
      return proxy.On<T>(((MethodInfo)((ConstantExpression)create.Object).Value).Name, callback);
    }
  }
}
