/*
 * Serves android projects and their comments. indexandroid lists projects whose category is
 * exactly "android", project1android shows projects with a given title, and commentandroid lists
 * comments whose code equals codeid. addcomment saves a comment under the session username and
 * redirects back to commentandroid for the same codeid.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Linq;
using welleNia.Models;

namespace welleNia.Controllers
{
    public class androidController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by the listing actions.
        /// </summary>
        userProjectdb db = new userProjectdb();
        public ActionResult indexandroid()
        {
            IQueryable<projects> categoryProjects = from o in db.userProject
                                                    where o.category.Equals("android")
                                                    select o;
            // The query is deferred and runs against db only when the view enumerates it.
            return View(categoryProjects);
        }

        public ActionResult project1android(string title)
        {
            IQueryable<projects> projectsWithTitle = from r in db.userProject
                                                     where r.title.Equals(title)
                                                     select r;

            return View(projectsWithTitle);
        }

        public ActionResult commentandroid(string codeid)
        {
            commentDB cdb = new commentDB();
            IQueryable<userComment> comments = from o in cdb.commentdata
                                               where o.code.Equals(codeid)
                                               select o;
            // Stores the viewed codeid in session under "code".
            Session.Add("code", codeid);
            return View(comments);
        }
        [ActionName("addcomment")]
        public ActionResult addcomment1(string comments, string codeid)
        {
            // Without a signed-in username nothing is saved and the user goes to the Home index.
            if (Session["username"] == null)
                return RedirectToAction("Index", "Home");
            userComment c = new userComment();
            commentDB cdb = new commentDB();

            c.comment = comments;
            c.code = codeid;
            c.username = (string)Session["username"];
            cdb.commentdata.InsertOnSubmit(c);
            // The new row's Id comes from the database during SubmitChanges.
            cdb.SubmitChanges();

            return RedirectToAction("commentandroid", "android", new { codeid = c.code });
        }

    }
}
