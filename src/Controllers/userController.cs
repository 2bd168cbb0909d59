using System;
using System.Web;
using System.Web.Mvc;
using welleNia.Models;

namespace welleNia.Controllers
{
    public class userController : Controller
    {
        public ActionResult signup()
        {
            return View();
        }


        [ActionName("signup1")]
        public ActionResult signupvalidation(FormCollection form)
        {
            userdb udb = new userdb();
            user _user = new user();

            _user.name = form["FullName"];
            _user.username = form["UserName"];
            _user.email = form["EmailID"];
            _user.password = form["Password"];
            _user.city = form["Cities"];
            udb.userdata.InsertOnSubmit(_user);
            udb.SubmitChanges();
            return RedirectToAction("Index", "Home");
        }

        public ActionResult uploaduser()
        {
            ViewBag.name = (string)Session["username"];
            return View();
        }

        [ActionName("upload2")]
        public ActionResult upload1(FormCollection form)
        {
            if (Session["username"] == null)
                return RedirectToAction("Index", "Home");
            projects obj = new projects();
            userProjectdb db = new userProjectdb();
            obj.date = DateTime.Now.GetDateTimeFormats('d')[0];
            obj.title = form["Name"];
            obj.description = form["Description"];
            obj.category = form["Category"];
            obj.features = form["Features"];
            obj.benefits = form["Benefits"];
            obj.username = (string)Session["username"];
            obj.vote = 0;
            
            db.userProject.InsertOnSubmit(obj);
           
            db.SubmitChanges();
           
            
            return RedirectToAction("memberPage", "Home");
        }

        public ActionResult aboutus()
        {
            return View();
        }

        public ActionResult contactus()
        {
            return View();
        }

    }
}
