// Zastępnik (stand-in) usługi sieciowej YapNET producenta (odbiorca PLU Sm_Eth wysyłanych przez
// SmEthSyneniaNetClient). Mały program konsolowy: nasłuchuje na http://127.0.0.1:<port>/,
// każdą treść żądania POST zapisuje jako nowy plik numerowany (000001.json, ...) w podanym
// katalogu i odpowiada 200 "OK". Działa do zatrzymania procesu.
// Uruchomienie: mono YapNETWebService.exe <port> <katalog>
using System;
using System.IO;
using System.Net;
using System.Text;

namespace YapNETWebService
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Użycie: YapNETWebService.exe <port> <katalog>");
                return 1;
            }

            string _Katalog = args[1];
            Directory.CreateDirectory(_Katalog);
            int _Numer = Directory.GetFiles(_Katalog, "*.json").Length;

            HttpListener _Listener = new HttpListener();
            _Listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            _Listener.Start();
            Console.WriteLine("Usługa YapNET (zastępnik) nasłuchuje na porcie " + args[0] + ", katalog: " + _Katalog);

            while (true)
            {
                HttpListenerContext _Context = _Listener.GetContext();
                HttpListenerResponse _Response = _Context.Response;
                string _Odpowiedz = "OK";

                if (_Context.Request.HttpMethod == "POST")
                {
                    _Numer++;
                    string _Plik = Path.Combine(_Katalog, _Numer.ToString("000000") + ".json");
                    using (FileStream _Strumien = File.Create(_Plik))
                    {
                        _Context.Request.InputStream.CopyTo(_Strumien);
                    }
                    Console.WriteLine("Zapisano " + _Plik);
                }
                else
                {
                    _Response.StatusCode = 405;
                    _Odpowiedz = "Obsługiwane jest tylko żądanie POST";
                }

                byte[] _Dane = Encoding.UTF8.GetBytes(_Odpowiedz);
                _Response.ContentType = "text/plain; charset=utf-8";
                _Response.ContentLength64 = _Dane.Length;
                _Response.OutputStream.Write(_Dane, 0, _Dane.Length);
                _Response.Close();
            }
        }
    }
}
