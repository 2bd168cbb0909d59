/*
 * Serves Java projects and their comments, keyed by the exact category string "java". indexjava
 * lists that category, project1java shows projects with a given title, and commentjava lists
 * comments whose code equals codeid. addcomment stores a comment under the session username and
 * redirects to commentjava for the same codeid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using welleNia.Models;


namespace welleNia.Controllers
{
    public class javaController : Controller
    {
        userProjectdb db = new userProjectdb();
        public ActionResult indexjava()
        {
           
            IQueryable<projects> categoryProjects = from o in db.userProject
                                                    where o.category.Equals("java")
                                                    select o;
            return View(categoryProjects);
        }
        /// <summary>
        /// Matches on title alone, so projects from other categories with that title appear too.
        /// </summary>
        public ActionResult project1java(string title)
        {

            IQueryable<projects> projectsWithTitle = from r in db.userProject
                                                     where r.title.Equals(title)
                                                     select r;

            return View(projectsWithTitle);
        }

        public ActionResult commentjava(string codeid)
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
            // Without a session username the comment is not saved.
            if (Session["username"] == null)
                return RedirectToAction("Index", "Home");
            userComment c = new userComment();
            commentDB cdb = new commentDB();

            c.comment = comments;
            c.code = codeid;
            c.username = (string)Session["username"];
            cdb.commentdata.InsertOnSubmit(c);
            cdb.SubmitChanges();

            // Sends the user back to the same code's comment list.
            return RedirectToAction("commentjava", "java", new { codeid = c.code });
        }

    }
}
