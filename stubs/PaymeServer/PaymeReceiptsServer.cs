// Stand-in for Payme's receipts JSON-RPC endpoint: serves POST /api on the given prefix and keeps the
// receipts in memory; it never marks a receipt paid.
// Start: dotnet run --project stubs/PaymeServer -- http://127.0.0.1:8080/ <cash_register_id> <cash_register_password>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace PaymeServer
{
    public class PaymeReceiptsServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, JObject> _receipts = new Dictionary<string, JObject>();
        private readonly string _xAuth;

        public PaymeReceiptsServer(string prefix, string cashRegisterId, string cashRegisterPassword)
        {
            _listener.Prefixes.Add(prefix);
            _xAuth = $"{cashRegisterId}:{cashRegisterPassword}";
        }

        public static void Main(string[] args)
        {
            new PaymeReceiptsServer(args[0], args[1], args[2]).Start();
            Console.WriteLine($"Payme stand-in listening on {args[0]}");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // Stop closes the listener under a waiting GetContext.
                    return;
                }

                using (var response = context.Response)
                {
                    if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != "/api")
                    {
                        response.StatusCode = 404;
                        continue;
                    }

                    var answer = new JObject { ["jsonrpc"] = "2.0" };
                    try
                    {
                        var body = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                        answer["id"] = body["id"];
                        answer["result"] = Answer(context.Request.Headers["X-Auth"], body);
                    }
                    catch (Exception e)
                    {
                        answer["error"] = new JObject { ["code"] = (e as RpcError)?.Code ?? -32600, ["message"] = e.Message };
                    }

                    var bytes = Encoding.UTF8.GetBytes(answer.ToString());
                    response.ContentType = "application/json";
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        private JObject Answer(string xAuth, JObject body)
        {
            if (xAuth != _xAuth)
            {
                throw new RpcError(-32000, "Access denied: wrong X-Auth");
            }

            var parameters = body["params"] as JObject ?? new JObject();
            var method = (string)body["method"];
            switch (method)
            {
                case "receipts.create":
                    return new JObject { ["receipt"] = Create(parameters) };
                case "receipts.send":
                    // Here receipts.send only checks that the receipt exists and that a phone is
                    // given, then reports success. Payme sends the receipt to that phone; this
                    // server sends nothing.
                    Find(parameters);
                    if (string.IsNullOrEmpty((string)parameters["phone"]))
                    {
                        throw new RpcError(-32602, "Phone is required");
                    }

                    return new JObject { ["success"] = true };
                case "receipts.cancel":
                    var receipt = Find(parameters);
                    receipt["state"] = 50;
                    return new JObject { ["receipt"] = receipt.DeepClone() };
                case "receipts.check":
                    return new JObject { ["state"] = Find(parameters)["state"] };
                case "receipts.get":
                    return new JObject { ["receipt"] = Find(parameters).DeepClone() };
                default:
                    throw new RpcError(-32601, $"Method {method} not found");
            }
        }

        private JToken Create(JObject parameters)
        {
            var account = parameters["account"] as JObject ?? new JObject();
            var receipt = new JObject
            {
                ["_id"] = Guid.NewGuid().ToString("N"),
                ["state"] = 0,
                ["amount"] = parameters["amount"],
                ["account"] = new JArray(account.Properties().Select((property, index) => new JObject
                {
                    ["name"] = property.Name, ["title"] = property.Name, ["value"] = property.Value,
                    ["main"] = index == 0
                })),
                ["detail"] = parameters["detail"]
            };
            _receipts[(string)receipt["_id"]] = receipt;
            return receipt.DeepClone();
        }

        private JObject Find(JObject parameters)
        {
            var id = (string)parameters["id"];
            if (id == null || !_receipts.TryGetValue(id, out var receipt))
            {
                throw new RpcError(-32602, $"Receipt {id} not found");
            }

            return receipt;
        }

        private class RpcError : Exception
        {
            public RpcError(int code, string message) : base(message)
            {
                Code = code;
            }

            public int Code { get; }
        }
    }
}
