// Stand-in for the register API (https://hrapp.example/API.asmx) and the feedback service (https://feedback.hrapp.example/api).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using HandelsRegister;
using HandelsRegister.Domain.Results;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// Settings come from --NAME=value arguments or environment variables; paths are relative to the current folder.
var builder = WebApplication.CreateBuilder(args);
var config = builder.Configuration;
var urls = config["HR_URLS"] ?? "https://127.0.0.1:443";
var certs = config["HR_CERTS"] ?? ".run/certs";
var api = new Api(config["HR_DATA"] ?? Path.Combine(AppContext.BaseDirectory, "Data"),
    X509CertificateLoader.LoadPkcs12FromFile(config["HR_CLIENT_PFX"] ?? "HandelsRegister.Droid/Assets/handelsregister.pfx", "<certificate-password>").Thumbprint);

builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.UseUrls(urls);
builder.WebHost.ConfigureKestrel(k => k.ConfigureHttpsDefaults(h =>
{
    h.ServerCertificate = X509Certificate2.CreateFromPemFile(Path.Combine(certs, "server.crt"), Path.Combine(certs, "server.key"));
    h.ClientCertificateMode = ClientCertificateMode.AllowCertificate;
    // Any client certificate passes the handshake; the API checks which one it is.
    h.ClientCertificateValidation = (cert, chain, errors) => true;
}));

var app = builder.Build();
app.MapPost("/API.asmx/{method}", async (HttpContext ctx, string method) =>
{
    var form = ctx.Request.HasFormContentType ? await ctx.Request.ReadFormAsync() : FormCollection.Empty;
    // A name sent twice reads as its values joined by commas, as a form field does.
    return Results.Content(api.Handle(method, name => (string)form[name], ctx.Connection.ClientCertificate), "application/json");
});
app.MapPost("/api/forms/{form}", async (HttpContext ctx, string form) =>
    Results.Content(api.Form(form, await new StreamReader(ctx.Request.Body).ReadToEndAsync()), "application/json"));
app.Lifetime.ApplicationStarted.Register(() => Api.Log("listening on " + urls));
app.Run();

class Rec : Company
{
    /// <summary>main, sub (branch) or legal (legal person); read from the data file, never sent.</summary>
    public string kind { get; set; }
    public bool ShouldSerializekind() => false;
}

class Offer : Product
{
    public bool FreeEligible { get; set; }
}

class Device
{
    public string Id;
    public int Free = Api.FreeAtStart;
}

class Order
{
    public int Id;
    public string DeviceId;
    public Product Product;
    public Rec Company;
    public ProductOrder Result, Upload;
    public bool Deleted;
    public ProductOrder View => Result ?? Upload;
}

class Api
{
    public const int FreeAtStart = 2;
    const string ApiKey = "YOUR_API_KEY";
    const int PageSize = 20;
    const string Error = ProductOrderService.ERROR_PROCESSING_PRODUCT;

    readonly List<Rec> _companies;
    readonly List<Offer> _products;
    readonly string _thumbprint;
    readonly Dictionary<string, Device> _devices = new Dictionary<string, Device>();
    readonly List<Order> _orders = new List<Order>();
    readonly HashSet<string> _receipts = new HashSet<string>();
    readonly List<string> _feedback = new List<string>(), _forms = new List<string>();
    readonly object _lock = new object();
    int _lastId = 1000;

    public Api(string data, string thumbprint)
    {
        _companies = JsonConvert.DeserializeObject<List<Rec>>(File.ReadAllText(Path.Combine(data, "companies.json")));
        _products = JsonConvert.DeserializeObject<List<Offer>>(File.ReadAllText(Path.Combine(data, "products.json")));
        _thumbprint = thumbprint;
    }

    public static void Log(string line) => Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {line}");

    public string Handle(string method, Func<string, string> p, X509Certificate2 cert)
    {
        var deviceId = p("deviceID") ?? "";
        (object answer, string outcome) result;
        lock (_lock)
        {
            if (cert?.Thumbprint != _thumbprint)
                result = (Fail("FAILED_SECURITY"), "FAILED_SECURITY: " + (cert == null ? "no client certificate" : "unknown client certificate"));
            else if (p("key") != ServiceUtil.GetHashedKey(deviceId, p("utcTime"), ApiKey))
                result = (Fail("FAILED_SECURITY"), "FAILED_SECURITY: wrong key");
            else
            {
                if (!_devices.TryGetValue(deviceId, out var device))
                    _devices[deviceId] = device = new Device { Id = deviceId };
                result = Dispatch(method, p, device);
            }
        }
        Log($"{method} device={deviceId} -> {result.outcome}");
        return JsonConvert.SerializeObject(result.answer);
    }

    (object, string) Dispatch(string method, Func<string, string> p, Device d)
    {
        switch (method)
        {
            case "SearchAndFilterCompanies": return Search(p);
            case "GetProductOptionsForRole":
                var company = FindCompany(p);
                var options = company == null ? null : _products.Select(o => Offer(o, d)).ToList();
                return (new { Options = options }, company == null ? "unknown company" : $"{options.Count} options, {d.Free} free left");
            case "Init":
                return (new InitResponse { ResponseSuccess = true, ResponseText = "OK", FreeProductsRemaining = d.Free }, $"appVersion {p("appVersion")}, {d.Free} free left");
            case "CreateProductOrder": return Create(p, d);
            case "GetProductOrderWithAndroidPayment": return Pay(d, p("orderId"), p("message"));
            case "GetProductOrderWithIOSPayment": return Pay(d, p("orderId"), p("receiptData"));
            case "ActivateIosFreeProducts":
                var receipt = p("receiptData");
                if (string.IsNullOrWhiteSpace(receipt) || !_receipts.Add(receipt))
                    return (new ActivationResponse { ResponseText = "invalid_receipt" }, "invalid receipt");
                d.Free += FreeAtStart;
                var tx = "TX" + _receipts.Count;
                Log($"stored activation {tx} device={d.Id}, {d.Free} free left");
                return (new ActivationResponse { ResponseSuccess = true, ResponseText = "ACTIVATED", TransactionId = tx }, tx);
            case "DeleteProductOrder":
                var deleted = Find(d, p("orderId"));
                if (deleted == null) return (Fail("unknown_order"), "unknown order " + p("orderId"));
                deleted.Deleted = true;
                Log($"stored deletion of order {deleted.Id} device={d.Id}");
                return (new { ResponseSuccess = true, ResponseText = "DELETED", OrderId = deleted.Id }, "DELETED " + deleted.Id);
            case "GetOrderIdsForDeviceId":
                var mine = _orders.Where(o => o.DeviceId == d.Id && o.View != null).ToList();
                return (new OrderIdsResult
                {
                    ResponseSuccess = true,
                    ResponseText = "OK",
                    OrderIdsList = mine.Select(o => (long)o.Id).ToList(),
                    DeletedOrderIdsList = mine.Where(o => o.Deleted).Select(o => (long)o.Id).ToList()
                }, $"{mine.Count} orders, {mine.Count(o => o.Deleted)} deleted");
            case "GetOrderId":
                var found = _orders.FirstOrDefault(o => o.DeviceId == d.Id && o.View != null && o.View.RegistrationNumber == p("registrationNumber") &&
                    (o.View.LocationNumber ?? "") == (p("locationNumber") ?? "") && o.View.Product?.Id.ToString() == p("productId") &&
                    o.View.DatePaid.ToLocalTime().ToString("yyyy-MM-dd'T'HH:mm:ss") == p("datePaid"));
                return found == null
                    ? (new OrderIdResult { ResponseText = "unknown_order" }, "no order matches")
                    : (new OrderIdResult { ResponseSuccess = true, ResponseText = "OK", OrderId = found.Id }, "order " + found.Id);
            case "GetProductOrder":
                var order = Find(d, p("OrderId"));
                return order?.View == null ? (Fail("unknown_order"), "unknown order " + p("OrderId")) : (Answer(order, d), "order " + order.Id);
            case "UpdateOrderWithInfoProduct": return Upload(p, d);
            case "Feedback":
                string email = p("email"), name = p("name"), message = p("message");
                if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(message) || email == null || !Regex.IsMatch(email, @"^\S+@\S+\.\S+$"))
                    return (new FeedbackResponse { ResponseText = "missing_fields" }, "missing or invalid fields");
                var entry = $"{name} <{email}> [{p("category")}] ({p("appVersion")}): {message}";
                _feedback.Add(entry);
                Log($"stored feedback {_feedback.Count} device={d.Id}: {entry}");
                return (new FeedbackResponse { ResponseSuccess = true, ResponseText = "RECEIVED" }, "RECEIVED");
            default: return (Fail("unknown_method"), "unknown method");
        }
    }

    (object, string) Search(Func<string, string> p)
    {
        var terms = (p("query") ?? "").ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var kinds = new[] { ("main", "filterMainBranchOn"), ("sub", "filterSubBranchOn"), ("legal", "filterLegalPersonOn") }
            .Where(k => p(k.Item2) == "true").Select(k => k.Item1).ToList();
        if (terms.Length == 0)
            return (new SearchResult { ResponseText = "Geen zoekopdracht opgegeven" }, "empty query");
        if (kinds.Count == 0)
            return (new SearchResult { ResponseText = "Geen filter aangezet" }, "all filters off");
        var hits = _companies.Where(c => kinds.Contains(c.kind) && terms.All(t => Words(c).Any(w => w.Contains(t)))).ToList();
        var page = int.TryParse(p("page"), out var n) && n > 1 ? n : 1;
        var items = hits.Skip((page - 1) * PageSize).Take(PageSize).Cast<Company>().ToList();
        return (new SearchResult { ResponseSuccess = true, ResponseText = "OK", ResultItems = items, ResultCount = hits.Count },
            $"'{p("query")}' [{string.Join(",", kinds)}] {items.Count} of {hits.Count}");
    }

    static IEnumerable<string> Words(Rec c) =>
        new[] { c.tradeNames.businessName, c.tradeNames.shortBusinessName, c.talroriaNumber, c.branchNumber }
            .Concat(c.tradeNames.currentTradeNames ?? new List<string>()).Concat(c.tradeNames.currentStatutoryNames ?? new List<string>())
            .Concat(c.addresses.Select(a => a.city)).Where(w => !string.IsNullOrEmpty(w)).Select(w => w.ToLowerInvariant());

    Rec FindCompany(Func<string, string> p) =>
        _companies.FirstOrDefault(c => c.talroriaNumber == p("registrationNumber") && (c.branchNumber ?? "") == (p("locationNumber") ?? ""));

    static Product Offer(Offer o, Device d) =>
        new Product { Id = o.Id, Name = o.Name, Price = o.Price, StoreTag = o.StoreTag, IsFree = o.FreeEligible && d.Free > 0 };

    Order Find(Device d, string id) => _orders.FirstOrDefault(o => o.DeviceId == d.Id && o.Id.ToString() == id);

    static object Fail(string text) => new { ResponseSuccess = false, ResponseText = text };

    static ProductOrderResponse Answer(Order o, Device d) => new ProductOrderResponse
    {
        ResponseSuccess = true, ResponseText = "PROCESSED", OrderId = o.Id, IsPaid = true, Result = o.View, FreeProductsRemaining = d.Free
    };

    (object, string) Create(Func<string, string> p, Device d)
    {
        var offer = _products.FirstOrDefault(o => o.Id.ToString() == p("productID"));
        var company = FindCompany(p);
        if (offer == null || company == null)
            return (Fail(Error), $"unknown {(offer == null ? "product " + p("productID") : "company " + p("registrationNumber") + "/" + p("locationNumber"))}");
        var order = new Order { Id = ++_lastId, DeviceId = d.Id, Product = Offer(offer, d), Company = company };
        _orders.Add(order);
        if (!order.Product.IsFree)
        {
            Log($"stored order {order.Id} device={d.Id} product={offer.Id} company={company.talroriaNumber}/{company.branchNumber} unpaid");
            return (new ProductOrderResponse { ResponseSuccess = true, ResponseText = "CREATED", OrderId = order.Id, FreeProductsRemaining = d.Free }, "CREATED " + order.Id);
        }
        d.Free--;
        Paid(order, "free");
        return (Answer(order, d), $"PROCESSED {order.Id}, {d.Free} free left");
    }

    (object, string) Pay(Device d, string id, string proof)
    {
        var order = Find(d, id);
        if (order == null || order.Product == null) return (Fail(Error), "unknown order " + id);
        if (order.Result == null)
        {
            if (!Names(proof, order.Id))
                return (new ProductOrderResponse { ResponseText = "wait_for_payment", OrderId = order.Id }, "wait_for_payment " + order.Id);
            Paid(order, "now paid");
        }
        return (Answer(order, d), "PROCESSED " + order.Id);
    }

    /// <summary>Whether the store's purchase data names the order: as developerPayload or orderId, or as a word of a plain receipt.</summary>
    static bool Names(string proof, int id)
    {
        if (string.IsNullOrWhiteSpace(proof)) return false;
        try
        {
            var json = JObject.Parse(proof);
            return (string)(json["developerPayload"] ?? json["orderId"]) == id.ToString();
        }
        catch (JsonException)
        {
            return Regex.IsMatch(proof, $@"(?<!\w){id}(?!\w)");
        }
    }

    void Paid(Order o, string how)
    {
        var c = o.Company;
        var now = DateTime.Now;
        var general = new List<ProductOrderBlock>();
        Block(general, "KvK nummer", c.talroriaNumber);
        Block(general, "Rechtsvorm", c.legalformDescription);
        Block(general, "Statutaire naam", c.tradeNames.currentStatutoryNames?.ToArray());
        var place = new List<ProductOrderBlock>();
        Block(place, "Vestigingsnummer", c.branchNumber);
        Block(place, "Handelsnamen", c.tradeNames.currentTradeNames?.ToArray());
        foreach (var a in c.addresses)
            Block(place, char.ToUpper(a.type[0]) + a.type.Substring(1), $"{a.street} {a.houseNumber}{a.houseNumberAddition}", a.ToString());
        o.Result = new ProductOrder
        {
            DatePaid = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)),
            RegistrationNumber = c.talroriaNumber,
            LocationNumber = c.branchNumber,
            Name = c.tradeNames.DisplayName,
            Product = o.Product,
            HasNonMailing = c.hasNonMailingIndication,
            OrderId = o.Id.ToString(),
            Panels = new List<ProductOrderPanel>
            {
                new ProductOrderPanel { Title = "Algemeen", Blocks = general },
                new ProductOrderPanel { Title = c.kind == "main" ? "Hoofdvestiging" : c.kind == "sub" ? "Nevenvestiging" : "Rechtspersoon", Blocks = place }
            }
        };
        Log($"stored order {o.Id} device={o.DeviceId} product={o.Product.Id} company={c.talroriaNumber}/{c.branchNumber} {how}");
    }

    static void Block(List<ProductOrderBlock> blocks, string name, params string[] values)
    {
        var list = (values ?? new string[0]).Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
        if (list.Count > 0) blocks.Add(new ProductOrderBlock { Name = name, Values = list });
    }

    (object, string) Upload(Func<string, string> p, Device d)
    {
        ProductOrder uploaded;
        try { uploaded = JsonConvert.DeserializeObject<ProductOrder>(p("infoProduct") ?? ""); }
        catch (JsonException) { uploaded = null; }
        if (uploaded == null || !int.TryParse(p("OrderId"), out var id))
            return (new ProductOrdersResult { ResponseText = "invalid_order" }, "invalid upload");
        var order = _orders.FirstOrDefault(o => o.Id == id);
        if (order != null && order.DeviceId != d.Id)
            return (new ProductOrdersResult { ResponseText = "unknown_order" }, $"order {id} belongs to another device");
        if (order == null)
        {
            _orders.Add(order = new Order { Id = id, DeviceId = d.Id });
            _lastId = Math.Max(_lastId, id);
        }
        order.Upload = uploaded;
        Log($"stored upload of order {id} device={d.Id}: {uploaded.Name} / {uploaded.Product?.Name}");
        return (new ProductOrdersResult
        {
            ResponseSuccess = true,
            ResponseText = "UPDATED",
            ProductOrderList = new List<ProductOrderResult> { new ProductOrderResult { Id = id, InfoProductIsDeleted = order.Deleted, InfoProduct = uploaded } }
        }, "UPDATED " + id);
    }

    /// <summary>Stores one survey form; each form needs its score in range.</summary>
    public string Form(string form, string body)
    {
        var (field, min, max) = form switch
        {
            "app-feedback" => ("rating", 1, 5),
            "ces-na-aankoop" => ("score", 1, 7),
            "nps-na-aankoop" => ("score", 0, 10),
            _ => (null, 0, 0)
        };
        JObject json;
        try { json = JObject.Parse(body); }
        catch (JsonException) { json = null; }
        var value = field == null ? null : json?[field];
        var ok = value?.Type == JTokenType.Integer && (int)value >= min && (int)value <= max;
        lock (_lock)
        {
            if (ok) _forms.Add(form + " " + json.ToString(Formatting.None));
            Log(ok ? $"stored form {_forms.Count} {form}: {json.ToString(Formatting.None)}" : $"form {form} rejected: {body}");
        }
        return JsonConvert.SerializeObject(new { success = ok });
    }
}
