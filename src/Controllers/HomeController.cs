/*
 * Signs users in: login looks for a userdata row matching the posted username and password, stores
 * the username in session and sends the user to memberPage, which hands that name to its view.
 */
using System;
using System.Web.Mvc;
using System.Linq;
using welleNia.Models;
namespace welleNia.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            Session.Add("name", null);
            return View();
        }

        [ActionName("login")]
        public ActionResult login1(FormCollection form)
        {
           
            userdb udb = new userdb();
            try
            {
                var login = from r in udb.userdata
                            where r.username == form["username"] && r.password == form["password"]
                            select r;
                // First throws InvalidOperationException when no row matches, and the catch turns
                // that into a redirect back to Index, so no username is stored.
                login.First();
               
 
                Session.Add("username", form["username"]);
            }
            catch (InvalidOperationException)
            {

                return RedirectToAction("Index", "Home");
            }


            return RedirectToAction("memberPage", "Home");
        }

        public ActionResult memberPage()
        {
            // Null here means no one has signed in during this session.
            ViewBag.name = (string)Session["username"];
            return View();
        }

    }
}
