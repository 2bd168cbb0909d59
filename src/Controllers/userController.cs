/*
 * Handles account creation and project upload. signup shows a form whose post to signup1 copies
 * the fields into a new userdata row; upload2 requires a session username, builds a projects row
 * from the posted form with the current date and zero votes, saves it and returns to the member
 * page. aboutus and contactus only render views.
 */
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


        /// <summary>
        /// Form keys FullName, UserName, EmailID, Password and Cities map onto the user columns.
        /// </summary>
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
            projects project = new projects();
            userProjectdb db = new userProjectdb();
            // Takes the first short-date ('d') format for the server's current culture, so the
            // stored date is culture-dependent text.
            project.date = DateTime.Now.GetDateTimeFormats('d')[0];
            project.title = form["Name"];
            project.description = form["Description"];
            project.category = form["Category"];
            project.features = form["Features"];
            project.benefits = form["Benefits"];
            // The owner comes from session; Category must be exactly "android", "c++", "c#" or
            // "java" for a language controller to list the project.
            project.username = (string)Session["username"];
            project.vote = 0;
            
            db.userProject.InsertOnSubmit(project);
           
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
