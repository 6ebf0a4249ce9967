/*
 * Checks the running site end to end with one shared HttpClient that never follows redirects by
 * itself. A test opens a page with Open and then posts forms with Send or Post. These resend the
 * page's hidden fields together with the fields named, and Post follows a redirect by hand.
 * Command clicks a grid link by posting its postback target. Records are made under unique names
 * by AddProduct, AddIndustry and AddContact, so tests need no fixed data and tolerate rows left
 * from earlier runs. Scalar queries PostgreSQL directly for results that no page shows.
 */
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

namespace Peduncle.Tests;

/// <summary>
/// Drives the site that ./run.sh test serves at http://localhost:8080/ as a browser's form posts
/// do, and reads the database where only it shows a result.
/// </summary>
public class PagesTest
{
    private record Page(string Url, string Html);

    /// <summary>
    /// With automatic redirects off, a test can read the Location header itself. The handler keeps
    /// cookies by default, so every test shares any cookie the site sets.
    /// </summary>
    private static readonly HttpClient Http = new(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://localhost:8080/") };

    static PagesTest()
    {
        // As a current browser, which gets the validators' client script.
        Http.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
    }
    /// <summary>
    /// Formatted with invariant English month abbreviations whatever the machine's culture, because
    /// asserts compare it as text with what pages and the database show.
    /// </summary>
    private static readonly string Today = DateTime.Now.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);

    /// <summary>
    /// Eight hex digits of a new GUID keep names apart from rows of other tests and earlier runs.
    /// </summary>
    private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    private static string Scramble(string text) => new Encryption.QueryString().Scramble(text);

    /// <summary>Opens Process.aspx for a customer as QUOTE does, through the scrambled query.</summary>
    private static Task<Page> OpenQuotation(string customer) => Open("Process.aspx?query=" + Scramble("&name=" + customer));

    private static object Scalar(string sql, params object[] values)
    {
        using var con = new NpgsqlConnection("Host=localhost;Username=peduncle;Password=peduncle;Database=peduncle");
        con.Open();
        using var cmd = new NpgsqlCommand(sql, con);
        foreach (object value in values)
            cmd.Parameters.AddWithValue(value);
        return cmd.ExecuteScalar();
    }

    /// <summary>
    /// GetStringAsync throws on any status that is not a success, including a redirect, so a page
    /// that fails to render fails the test.
    /// </summary>
    private static async Task<Page> Open(string url) => new(url, await Http.GetStringAsync(url));

    /// <summary>Posts the page's hidden fields and the given "name=value" fields.</summary>
    private static Task<HttpResponseMessage> Send(Page page, params string[] fields)
    {
        // Only hidden inputs whose attributes come in the order type, name, id, value are picked
        // up. Values are HTML-decoded because the page encodes them inside attributes, while a
        // form post sends the raw text.
        var form = Regex.Matches(page.Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        // A given field replaces a hidden one of the same name; everything after the first '=' is
        // the value, so "a=b=c" sets a to "b=c".
        foreach (string field in fields)
            form[field[..field.IndexOf('=')]] = field[(field.IndexOf('=') + 1)..];
        return Http.PostAsync(page.Url, new FormUrlEncodedContent(form));
    }

    /// <summary>Posts as Send does and follows a redirect as a browser does.</summary>
    private static async Task<Page> Post(Page page, params string[] fields)
    {
        HttpResponseMessage response = await Send(page, fields);
        // Only 302 is followed, with a GET to its Location, and the result carries the new URL so
        // a test can check where it landed. Any other 3xx fails EnsureSuccessStatusCode.
        if (response.StatusCode == HttpStatusCode.Redirect)
            return await Open(response.Headers.Location.OriginalString);
        response.EnsureSuccessStatusCode();
        // The page keeps the posted URL, so the next Send posts to it again.
        return new(page.Url, await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Takes the text directly inside the element with this id, up to the next tag, with entities
    /// left encoded. A missing id gives an empty string, because a failed match's group is empty.
    /// </summary>
    private static string Text(Page page, string id) => Regex.Match(page.Html, $"id=\"{id}\">([^<]*)<").Groups[1].Value;

    /// <summary>Clicks a grid row's command link (Quote, Edit, Delete) in the row of the text.</summary>
    private static async Task<Page> Command(Page page, string rowText, string command)
    {
        // Finds the cell that holds exactly the row text, then the next link labelled with the
        // command, and takes its control name from the __doPostBack call, whose quotes appear
        // encoded as &#39;. Without Singleline the dot stops at a line end, so the cell and the
        // link must be on one line of HTML.
        string target = Regex.Match(page.Html, $"<td>{rowText}</td>.*?__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">{command}<").Groups[1].Value;
        return await Post(page, "__EVENTTARGET=" + target);
    }

    private static async Task<string> AddProduct()
    {
        string name = Unique("Pump");
        await Post(await Open("Default.aspx"), "txtProductName=" + name, "txtProductDesc=Centrifugal", "btnSubmit=Submit");
        return name;
    }

    private static async Task<string> AddIndustry()
    {
        string name = Unique("Steel");
        await Post(await Open("CusIndus.aspx"), "txtIndus=" + name, "btnSubmit=Submit");
        return name;
    }

    /// <summary>
    /// Posting only the category shows the contact form for it; no save button is sent.
    /// </summary>
    private static async Task<Page> ChooseCategory(string category) => await Post(await Open("CusCUD.aspx"), "rbIndustry=" + category);

    private static async Task<string> AddContact(string industry, string location)
    {
        string company = Unique("Works");
        // The category is sent again with the save so it stays selected. The industry should be
        // one made by AddIndustry so that the list offers it.
        await Post(await ChooseCategory("manufac"), "rbIndustry=manufac", "txtDate=" + Today, "txtNameMs=" + company,
            "drpIndustry=" + industry, "txtStreet=1 Mill Road", "txtLocation=" + location, "txtCity=Eastvale", "txtZip=560001",
            "txtState=Karnataka", "txtFirstname=Asha", "txtMiddlename=K", "txtLastname=Rao", "txtMobileC=9876543210", "btnSubmit=Save");
        return company;
    }

    /// <summary>Opens Process.aspx for a customer and creates a quotation for a new product.</summary>
    private static async Task<(Page Page, string Product)> CreateQuotation()
    {
        string product = await AddProduct();
        Page page = await OpenQuotation("Acme <Sons>");
        // The option value of the product's name is its prd_id, which the create post selects; the
        // customer name holds < and > so that its encoding can be checked.
        string productId = Regex.Match(page.Html, $"value=\"(\\d+)\">{product}<").Groups[1].Value;
        return (await Post(page, "drpProduct=" + productId, "btnCreate=Create"), product);
    }

    [Fact]
    public async Task EveryPageAnswers()
    {
        foreach (string page in new[] { "Default", "CusIndus", "CusCUD", "CustomerDsp", "CusRep", "CusQuotStatus", "CusSchedule" })
            Assert.Contains("</html>", (await Open(page + ".aspx")).Html);
        Assert.Equal("Acme", Text(await OpenQuotation("Acme"), "lblTo"));
        Assert.Contains("@renc", (await Open("HoPdf.aspx?query=" + Scramble("&rer=1&rto=Acme"))).Html);
    }

    [Fact]
    public async Task CreatedProductIsOfferedForQuotation()
    {
        string product = await AddProduct();
        Assert.Contains($">{product}</option>", (await OpenQuotation("Acme")).Html);
    }

    [Fact]
    public async Task UpdateSetsTheDescriptionOfTheNamedProduct()
    {
        string product = await AddProduct();
        await Post(await Open("Default.aspx"), "txtUPrdName=" + product, "txtUPrdDescription=Submersible", "btnUpdate=Update");
        // No page shows the result of an update, so the description is read from the database.
        Assert.Equal("Submersible", Scalar("select prd_desc from product where prd_name = $1", product));
    }

    [Fact]
    public async Task NextAddsAQuotationInProgressDatedToday()
    {
        const string count = "select count(*) from quotation where quot_id = 0 and product_id = 0 and quot_dt = $1 and quot_status = 'INPROGRESS'";
        // Counting before and after, instead of expecting one row, keeps the test valid when
        // earlier runs have left such rows.
        long before = (long)Scalar(count, Today);
        await Post(await Open("Default.aspx"), "btnNext=Next");
        Assert.Equal(before + 1, (long)Scalar(count, Today));
    }

    [Fact]
    public async Task IndustryIsAddedUnderTheShownNumberAndOffered()
    {
        Page page = await Open("CusIndus.aspx");
        int number = int.Parse(Text(page, "txtSno"));
        string industry = Unique("Steel");
        page = await Post(page, "txtIndus=" + industry, "btnSubmit=Submit");
        // txtSno shows the id the next industry will get; after a submit it moves up by one, for
        // example from 7 to 8.
        Assert.Equal((number + 1).ToString(), Text(page, "txtSno"));
        Assert.Equal(industry, Scalar("select indus_name from industry where id = $1", number));
        Assert.Contains($">{industry}</option>", (await ChooseCategory("manufac")).Html);
        Assert.Contains($">{industry}</option>", (await Post(await Open("CusRep.aspx"), "optFilter=indust")).Html);

        // Two users who opened the page together get different ids.
        Page first = await Open("CusIndus.aspx"), second = await Open("CusIndus.aspx");
        string one = Unique("Steel"), two = Unique("Steel");
        await Post(first, "txtIndus=" + one, "btnSubmit=Submit");
        await Post(second, "txtIndus=" + two, "btnSubmit=Submit");
        // Both pages showed the same number, so the ids can differ only if the stored id is not
        // taken from that field.
        Assert.NotEqual(Scalar("select id from industry where indus_name = $1", one), Scalar("select id from industry where indus_name = $1", two));
    }

    [Fact]
    public async Task OnlyManufacturersShowTheIndustryList()
    {
        Assert.DoesNotContain("txtNameMs", (await Open("CusCUD.aspx")).Html);
        foreach (string category in new[] { "trader", "supplier" })
        {
            Page page = await ChooseCategory(category);
            Assert.Contains("id=\"txtNameMs\"", page.Html);
            Assert.DoesNotContain("id=\"drpIndustry\"", page.Html);
        }
        Assert.Contains("id=\"drpIndustry\"", (await ChooseCategory("manufac")).Html);
    }

    [Fact]
    public async Task ContactIsSavedWithEveryFieldAndListed()
    {
        string industry = await AddIndustry();
        string company = await AddContact(industry, "Riverside");
        // concat_ws joins the columns in table order, so one string checks every field; the posted
        // manufac must be stored as Manufacturer.
        Assert.Equal($"Manufacturer|{Today}|{company}|{industry}|1 Mill Road|Riverside|Eastvale|560001|Karnataka|Asha|K|Rao|9876543210",
            Scalar("select concat_ws('|', category, cont_date, comp, industry, street, location, city, zip, state, firstname, middlename, lastname, clientcontact) from contacts where comp = $1", company));
        Assert.Contains($"<td>{company}</td><td>{industry}</td><td>Eastvale</td><td>9876543210</td>", (await Open("CustomerDsp.aspx")).Html);
    }

    [Fact]
    public async Task ZipAndMobileAreValidatedAsDigits()
    {
        string html = (await ChooseCategory("trader")).Html;
        // These appear in the client script that the browser user agent receives. The patterns
        // read \\d because they are written into JavaScript string literals.
        foreach (string check in new[] { ">Zipcode takes digits only<", @"RegularExpressionValidator2.validationexpression = ""\\d+"";",
            @"RegularExpressionValidator2.controltovalidate = ""txtZip"";", ">Mobile takes ten digits<",
            @"MobileValidation.validationexpression = ""\\d{10}"";", @"MobileValidation.controltovalidate = ""txtMobileC"";" })
            Assert.Contains(check, html);
    }

    [Fact]
    public async Task CustomerListShowsIdCompanyAndCommands()
    {
        string company = await AddContact(await AddIndustry(), "Riverside");
        // client_id is an integer column, so the scalar unboxes to int.
        int id = (int)Scalar("select client_id from contacts where comp = $1", company);
        Assert.Matches($"<td>{id}</td><td>{company}</td>.*>Quote<.*>Edit<.*>Delete<", (await Open("CustomerDsp.aspx")).Html);
    }

    [Fact]
    public async Task QuoteOpensTheQuotationForTheCompany()
    {
        string industry = await AddIndustry();
        string other = await AddContact(industry, "Riverside");
        string company = await AddContact(industry, "Riverside");
        Page list = await Open("CustomerDsp.aspx");
        // A row above is deleted in another tab before Quote is clicked here.
        await Command(await Open("CustomerDsp.aspx"), other, "Delete");
        // The list was loaded before the deletion, so the clicked row must still open the company
        // it showed even though the rows have shifted.
        Page page = await Command(list, company, "Quote");
        Assert.Contains("Process.aspx", page.Url);
        Assert.Equal(company, Text(page, "lblTo"));
    }

    [Fact]
    public async Task EditOpensTheContactFormAndDeleteRemovesTheContact()
    {
        string company = await AddContact(await AddIndustry(), "Riverside");
        Page edit = await Command(await Open("CustomerDsp.aspx"), company, "Edit");
        Assert.Contains("CusCUD.aspx?query=", edit.Url);
        Assert.Contains("id=\"rbIndustry\"", edit.Html);
        Page list = await Command(await Open("CustomerDsp.aspx"), company, "Delete");
        Assert.DoesNotContain(company, list.Html);
        // count(*) is a bigint in PostgreSQL and arrives as long, hence 0L.
        Assert.Equal(0L, Scalar("select count(*) from contacts where comp = $1", company));
    }

    [Fact]
    public async Task QuotationTakesBillLines()
    {
        HttpResponseMessage response = await Http.GetAsync("Process.aspx");
        // Without a query, Process.aspx sends the browser back to the customer list.
        Assert.EndsWith("CustomerDsp.aspx", response.Headers.Location.OriginalString);

        string early = Unique("Early");
        Page refused = await Post(await OpenQuotation("Acme"), "txtdesc=" + early, "txtquantity=1", "txtprice=5", "txtsubmit=Add");
        // A line posted before a quotation exists is refused and is not stored.
        Assert.StartsWith("The line was not added", Text(refused, "lbl"));
        Assert.Equal(0L, Scalar("select count(*) from dummybill where descr = $1", early));

        (Page page, string product) = await CreateQuotation();
        Assert.Equal("Acme &lt;Sons&gt;", Text(page, "lblTo"));
        Assert.Equal(product, Text(page, "lblPrd"));
        // lblRef shows the quotation's id, as stored with the chosen product.
        Assert.Equal(int.Parse(Text(page, "lblRef")), Scalar("select quot_id from quotation where product_id = (select prd_id from product where prd_name = $1)", product));
        page = await Post(page, "txtdesc=Impeller", "txtquantity=2", "txtprice=1500", "txtsubmit=Add");
        page = await Post(page, "txtdesc=Casing", "txtquantity=1", "txtprice=900", "txtsubmit=Add");
        // (?s) lets the match run across lines, and the lines must appear in the order they were
        // added.
        Assert.Matches("(?s)Impeller</td><td>2</td><td>1500</td>.*Casing</td><td>1</td><td>900</td>", page.Html);
        Assert.Contains("id=\"pnlGridCD\" style=\"display:block;\"", page.Html);
    }

    [Fact]
    public async Task GenerateShowsTheReportOfTheBill()
    {
        (Page page, _) = await CreateQuotation();
        string reference = Text(page, "lblRef");
        page = await Post(page, "txtdesc=Shaft", "txtquantity=3", "txtprice=700", "txtsubmit=Add");
        Page report = await Post(page, "btnPrdTOC=Generate quotation");
        Assert.Contains("HoPdf.aspx?query=", report.Url);
        // The expiry date is thirty days after today, in the same text format as Today.
        foreach (string text in new[] { $"<td>{reference}</td>", Today, "Quotation expires after " + DateTime.Now.AddDays(30).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture),
            "12.5 % VAT.", "40% advance", "ex-our Factory, Eastvale.", "<td>Shaft</td><td>3</td><td>700</td>" })
            Assert.Contains(text, report.Html);
    }

    [Fact]
    public async Task ReportFiltersByIndustryOrLocationAndExportsPdf()
    {
        string industry = await AddIndustry();
        string location = Unique("Town");
        string company = await AddContact(industry, location);
        foreach ((string filter, string value) in new[] { ("indust", industry), ("location", location) })
        {
            Page page = await Post(await Open("CusRep.aspx"), "optFilter=" + filter);
            Assert.Contains($">{value}</option>", page.Html);
            // optFilter is sent again so that the list keeps its kind while the value is
            // submitted.
            page = await Post(page, "optFilter=" + filter, "drpPopulate=" + value, "btnsubmit=Submit");
            Assert.Matches($"<td>{company}</td><td>{industry}</td><td>{location}</td>", page.Html);
            // Send is used instead of Post because the answer is a PDF, which starts with the %PDF
            // header, and not a page.
            HttpResponseMessage pdf = await Send(page, "btnExport=Export to PDF");
            Assert.Equal("application/pdf", pdf.Content.Headers.ContentType.MediaType);
            Assert.StartsWith("%PDF", await pdf.Content.ReadAsStringAsync());
        }
    }
}
