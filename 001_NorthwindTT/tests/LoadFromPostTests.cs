/*
 * Runs an ASP.NET page on a SiteServer that creates an Order, fills it with LoadFromPost and
 * writes five column values with their runtime type names, followed by HasErrors. PrepareSite
 * writes that page into the site folder and copies the two needed assemblies into its bin folder.
 * The test then posts form fields and query-string values and reads the page's text.
 */
using System;
using System.IO;
using Sylara.WebServer.Tests;
using Xunit;

namespace NorthwindTT.Tests
{
    public class LoadFromPostTests
    {
        /// <summary>
        /// An .aspx page that loads an order from the request and writes its values and whether it has errors.
        /// </summary>
        private const string Page = @"<%@ Page Language=""C#"" %>
<script runat=""server"">
string Show(SubSonic.IRecordBase order, string column) {
    object value = order.GetColumnValue(column);
    return column + ""="" + (value == null ? ""null"" : value + "" "" + value.GetType().Name) + "";"";
}
</script><%
SubSonic.IRecordBase order = new NorthwindTT.Order();
order.LoadFromPost(Request.QueryString[""check""] == ""yes"");
%><%= Show(order, ""OrderID"") + Show(order, ""Freight"") + Show(order, ""ShipCity"") + Show(order, ""ShipVia"") + Show(order, ""EmployeeID"") %>errors=<%= order.HasErrors() %>";

        [Fact]
        public void PostedFieldsAndQueryStringSetTheirColumnsConvertedAndTrueValidatesThem()
        {
            using (var site = new SiteServer(false, PrepareSite))
            {
                // The query string gives ShipCity, the body gives the rest: "12.50" becomes a
                // Decimal, the empty EmployeeID stays null, and ShipVia, never sent, is null too.
                var loaded = site.Send("/order.aspx?ShipCity=Bern&check=yes", "OrderID=10300&Freight=12.50&EmployeeID=");
                Assert.Equal(200, loaded.Key);
                Assert.Equal("OrderID=10300 Int32;Freight=12.50 Decimal;ShipCity=Bern String;ShipVia=null;EmployeeID=null;errors=False",
                    loaded.Value);

                // "ten" cannot become an Int32 OrderID, so errors=True appears only when check=yes
                // asks for validation.
                Assert.EndsWith("errors=True", site.Send("/order.aspx?check=yes", "OrderID=ten").Value);
                Assert.EndsWith("errors=False", site.Send("/order.aspx", "OrderID=ten").Value);
            }
        }

        private static void PrepareSite(string sitePath)
        {
            File.WriteAllText(Path.Combine(sitePath, "order.aspx"), Page);
            string bin = Path.Combine(sitePath, "bin");
            Directory.CreateDirectory(bin);
            // Both assemblies go into bin so the page can resolve NorthwindTT.Order and
            // SubSonic.IRecordBase.
            foreach (string assembly in new[] { "NorthwindTT.dll", "SubSonic.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly), Path.Combine(bin, assembly));
        }
    }
}
