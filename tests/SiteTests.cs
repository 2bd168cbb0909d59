/*
 * Drives the running site end to end over HTTP: the landing and static pages, signing up then
 * logging in, uploading a project in each category, its listing, page and comments, and what a
 * logged-out visitor can and cannot store. Post turns name/value pairs into a form post, and LogIn
 * builds on it by first signing the user up. Usernames and titles carry a fresh GUID, so each run
 * finds only its own rows among whatever the database already holds.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace welleNia.Tests
{
    // Talks HTTP to the site that ./test.sh starts; each test has its own cookies, so its own session.
    public class SiteTests
    {
        /// <summary>
        /// The cookie container keeps the session cookie that a login sets, so later requests from
        /// the same test are made as that user.
        /// </summary>
        readonly HttpClient site = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080/")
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

        /// <summary>
        /// Fields alternate name then value: Post("Home/login", "username", "u", "password", "p")
        /// sends username=u&amp;password=p. A repeated name keeps its last value, and an odd count
        /// throws at fields[i + 1].
        /// </summary>
        Task<HttpResponseMessage> Post(string path, params string[] fields)
        {
            var form = new Dictionary<string, string>();
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return site.PostAsync(path, new FormUrlEncodedContent(form));
        }

        async Task<HttpResponseMessage> LogIn(string username, string password)
        {
            // The signup always uses the password "right", so logging in with "right" succeeds and
            // any other password fails; the signup response is not checked.
            await Post("user/signup1", "FullName", "Test User", "UserName", username, "EmailID", username + "@example.org", "Password", "right", "Cities", "Lahore");
            return await Post("Home/login", "username", username, "password", password);
        }

        [Fact]
        public async Task SignedUpUserLogsInToMemberPage()
        {
            string username = "user" + Guid.NewGuid().ToString("N");
            HttpResponseMessage member = await LogIn(username, "right");
            // HttpClient follows redirects, so RequestUri is the URL of the page finally shown,
            // here where the login redirected to.
            Assert.Equal("/Home/memberPage", member.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("Welcome, " + username, await member.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task WrongPasswordReturnsToLanding()
        {
            HttpResponseMessage landing = await LogIn("user" + Guid.NewGuid().ToString("N"), "wrong");
            Assert.Equal("/", landing.RequestMessage.RequestUri.AbsolutePath);
            Assert.Contains("action=\"/Home/login\"", await landing.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Each row gives the controller, the suffix its action names carry (cplus has none, so
        /// cplus/index but csharp/indexcsharp), the category value posted, and another category's
        /// list that must not show the project.
        /// </summary>
        [Theory]
        [InlineData("cplus", "", "c++", "csharp/indexcsharp")]
        [InlineData("csharp", "csharp", "c#", "java/indexjava")]
        [InlineData("java", "java", "java", "android/indexandroid")]
        [InlineData("android", "android", "android", "cplus/index")]
        public async Task UploadedProjectIsListedOpensAndTakesComments(string controller, string suffix, string category, string otherList)
        {
            string username = "user" + Guid.NewGuid().ToString("N");
            string title = "project " + Guid.NewGuid().ToString("N");
            await LogIn(username, "right");
            await Post("user/upload2", "Name", title, "Description", "what it does", "Category", category, "Features", "its features", "Benefits", "its benefits");

            Assert.Contains(title, await site.GetStringAsync(controller + "/index" + suffix));
            Assert.DoesNotContain(title, await site.GetStringAsync(otherList));

            string page = await site.GetStringAsync(controller + "/project1" + suffix + "?title=" + Uri.EscapeDataString(title));
            // The date is the first short-date form of today in the test machine's culture, which
            // the page is expected to show as the upload date.
            foreach (string field in new[] { title, "what it does", "its features", "its benefits", DateTime.Now.GetDateTimeFormats('d')[0], username, "votes: 0" })
                Assert.Contains(field, page);

            // The project's id is read from the first "codeid=" followed by digits on its page and
            // reused for the comment links.
            string codeid = Regex.Match(page, @"codeid=(\d+)").Groups[1].Value;
            string comments = controller + "/comment" + suffix + "?codeid=" + codeid;
            await site.GetStringAsync(comments);
            HttpResponseMessage back = await Post(controller + "/addcomment", "comments", "a comment on " + title, "codeid", codeid);
            // PathAndQuery includes "?codeid=", so this checks that the post redirected back to
            // the comment page of this very project.
            Assert.Equal("/" + comments, back.RequestMessage.RequestUri.PathAndQuery);
            Assert.Contains("<b>" + username + "</b>: a comment on " + title, await back.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task LoggedOutUploadAndCommentsStoreNothing()
        {
            string title = "project " + Guid.NewGuid().ToString("N");
            // Without a login the upload redirects to the landing page, and the next check shows
            // the project was not listed.
            HttpResponseMessage landing = await Post("user/upload2", "Name", title, "Description", "what it does", "Category", "java", "Features", "its features", "Benefits", "its benefits");
            Assert.Equal("/", landing.RequestMessage.RequestUri.AbsolutePath);
            Assert.DoesNotContain(title, await site.GetStringAsync("java/indexjava"));

            foreach (string comments in new[] { "cplus/comment", "csharp/commentcsharp", "java/commentjava", "android/commentandroid" })
            {
                // A GUID is never a numeric project id, so each comment page is opened for a
                // project that does not exist.
                string codeid = Guid.NewGuid().ToString("N"), page = comments + "?codeid=" + codeid;
                await site.GetStringAsync(page);
                // Split('/')[0] keeps the controller, so "csharp/commentcsharp" posts to
                // "csharp/addcomment"; addcomment has no suffix in any controller.
                landing = await Post(comments.Split('/')[0] + "/addcomment", "comments", "a comment on " + title, "codeid", codeid);
                Assert.Equal("/", landing.RequestMessage.RequestUri.AbsolutePath);
                Assert.DoesNotContain("a comment on " + title, await site.GetStringAsync(page));
            }
        }
    }
}
