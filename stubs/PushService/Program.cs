// Stand-in for the web server that holds the channel file and for the Windows Phone
// push notification service with its phone, both gone. It opens one channel for its
// phone, serves that channel's URI as the channel file, and prints each toast posted
// to the channel as the phone would show it.
using System.Net;
using System.Text;
using System.Xml.Linq;

// Requests run one at a time: a GET of the channel file returns the channel URI, a toast POST is
// printed, bad posts get 400, others 404.
const string Server = "http://localhost:8080";
const string ChannelFilePath = "/TileNotification_NET/SaveData/channelUri.txt";
XNamespace wp = "WPNotification";

var channelPath = "/channel/" + Guid.NewGuid().ToString("N");
var listener = new HttpListener();
listener.Prefixes.Add(Server + "/");
listener.Start();
Console.OutputEncoding = Encoding.UTF8;
Console.WriteLine("Channel file: " + Server + ChannelFilePath);
Console.WriteLine("Channel: " + Server + channelPath);

while (true)
{
    var context = listener.GetContext();
    var request = context.Request;
    var response = context.Response;
    var path = request.Url!.AbsolutePath;
    if (request.HttpMethod == "GET" && path == ChannelFilePath)
    {
        response.ContentType = "text/plain";
        var body = Encoding.UTF8.GetBytes(Server + channelPath);
        response.OutputStream.Write(body, 0, body.Length);
    }
    else if (request.HttpMethod == "POST" && path == channelPath)
    {
        var toast = ReadToast(request);
        if (toast == null)
        {
            response.StatusCode = 400;
        }
        else
        {
            Console.WriteLine("Toast: " + toast.Value.Text1 + " / " + toast.Value.Text2);
            // Always reports delivery, unlike the real service, which could also answer Dropped or
            // Suppressed.
            response.Headers["X-NotificationStatus"] = "Received";
            response.Headers["X-SubscriptionStatus"] = "Active";
            response.Headers["X-DeviceConnectionStatus"] = "Connected";
        }
    }
    else
    {
        response.StatusCode = 404;
    }
    response.Close();
}

// The toast's two texts, or null when the post is not a toast.
(string Text1, string Text2)? ReadToast(HttpListenerRequest request)
{
    if (request.Headers["X-WindowsPhone-Target"] != "toast")
        return null;
    XDocument document;
    try
    {
        using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
        document = XDocument.Parse(reader.ReadToEnd());
    }
    catch (System.Xml.XmlException)
    {
        return null;
    }
    var toast = document.Root?.Name == wp + "Notification" ? document.Root.Element(wp + "Toast") : null;
    var text1 = toast?.Element(wp + "Text1");
    var text2 = toast?.Element(wp + "Text2");
    if (text1 == null || text2 == null)
        return null;
    return (text1.Value, text2.Value);
}
