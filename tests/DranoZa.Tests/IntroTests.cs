using System;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

namespace DranoZa.Tests
{
    [Collection("app")]
    public class IntroTests
    {
        readonly AppFixture app;
        readonly ITestOutputHelper o;
        public IntroTests(AppFixture app, ITestOutputHelper o) { this.app = app; this.o = o; }

        [Fact]
        public void Explore()
        {
            Exception ex = null;
            app.Ui(() =>
            {
                try
                {
                    var b = new WebBrowser();
                    o.WriteLine("created");
                    b.Navigate("about:blank");
                    o.WriteLine("nav; doc=" + (b.Document == null ? "null" : "obj"));
                    b.Document.OpenNew(false);
                    b.Document.Write("<b>x</b>");
                    o.WriteLine("written: " + b.DocumentText);
                }
                catch (Exception e) { ex = e; }
            });
            o.WriteLine(ex?.ToString() ?? "no exception");
        }
    }
}
