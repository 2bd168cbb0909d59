using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace welleNia.Tests
{
    // Talks HTTP to the site that ./test.sh starts; each test has its own cookies, so its own session.
    public class SiteTests
    {
        readonly HttpClient site = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new System.Uri("http://127.0.0.1:8080/")
        };

        [Fact]
        public async Task LandingShowsLogInFormAndStaticPagesAnswer()
        {
            string landing = await site.GetStringAsync("");
            Assert.Contains("action=\"/Home/login\"", landing);
            Assert.Contains("name=\"username\"", landing);
            Assert.Contains("name=\"password\"", landing);
            Assert.Contains("<h1>About us</h1>", await site.GetStringAsync("user/aboutus"));
            Assert.Contains("<h1>Contact us</h1>", await site.GetStringAsync("user/contactus"));
        }
    }
}
