// Stand-in for the web services of the back-office host on IBM i (its Land LXAPI*WC services, the
// payment and batch post services, the PLUS service, the attachment service), which can't be had
// here. One small HTTP server answers each request the way its caller in the service parses it,
// filled from the request's own values. Each service is a class of this folder that implements
// IHostService; the first that claims a request answers it.
//
// Usage: dotnet HostServices.dll [prefix ...]   (default http://127.0.0.1:81/)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace HostServices
{
    public interface IHostService
    {
        bool Handles(HttpListenerRequest request);

        void Answer(HttpListenerContext context);
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            IHostService[] services = typeof(Program).Assembly.GetTypes()
                .Where(t => typeof(IHostService).IsAssignableFrom(t) && !t.IsInterface)
                .Select(t => (IHostService)Activator.CreateInstance(t)).ToArray();

            HttpListener listener = new HttpListener();
            foreach (string prefix in args.Length > 0 ? args : new[] { "http://127.0.0.1:81/" })
            {
                listener.Prefixes.Add(prefix);
            }
            listener.Start();
            Console.WriteLine("HostServices listening on " + string.Join(", ", listener.Prefixes));

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Task.Run(() => Serve(services, context));
            }
        }

        private static void Serve(IHostService[] services, HttpListenerContext context)
        {
            try
            {
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url);
                IHostService service = services.FirstOrDefault(s => s.Handles(context.Request));
                if (service == null)
                {
                    Reply(context, 404, "text/plain", "No host service at " + context.Request.Url.AbsolutePath);
                }
                else
                {
                    service.Answer(context);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Reply(context, 500, "text/plain", ex.Message);
            }
        }

        public static string ReadText(HttpListenerRequest request)
        {
            using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding))
            {
                return reader.ReadToEnd();
            }
        }

        public static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
