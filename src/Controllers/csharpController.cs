/*
 * Serves C# projects and their comments, keyed by the exact category string "c#". indexcsharp
 * lists that category, project1csharp shows projects with a given title, and commentcsharp lists
 * comments whose code equals codeid. addcomment writes a comment under the session username and
 * redirects to commentcsharp for the same codeid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Linq;
using welleNia.Models;

namespace welleNia.Controllers
{
    public class csharpController : Controller
    {
        userProjectdb db = new userProjectdb();
        public ActionResult indexcsharp()
        {
           
            IQueryable<projects> categoryProjects = from o in db.userProject
                                                    where o.category.Equals("c#")
                                                    select o;
            // Rows are fetched when the view enumerates the deferred query.
            return View(categoryProjects);
        }
        public ActionResult project1csharp(string title)
        {

            IQueryable<projects> projectsWithTitle = from r in db.userProject
                                                     where r.title.Equals(title)
                                                     select r;

            return View(projectsWithTitle);
         }

        public ActionResult commentcsharp(string codeid)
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
            // The author comes from session, not from the posted form.
            c.username = (string)Session["username"];
            cdb.commentdata.InsertOnSubmit(c);
            cdb.SubmitChanges();

            // Returns to commentcsharp for the same codeid.
            return RedirectToAction("commentcsharp", "csharp", new { codeid = c.code });
        }

    }
}
