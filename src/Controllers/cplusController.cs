/*
 * Serves C++ projects and their comments, keyed by the exact category string "c++". index lists
 * that category, project1 shows projects with a given title, and comment lists rows whose code
 * equals codeid. addcomment inserts a comment under the session username, then redirects to
 * comment with the same codeid so the new row appears in the list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using welleNia.Models;

namespace welleNia.Controllers
{
    public class cplusController : Controller
    {
        // GET: /cplus/
        userProjectdb db = new userProjectdb();
        public ActionResult index()
        {

            IQueryable<projects> categoryProjects = from o in db.userProject
                                                    where o.category.Equals("c++")
                                                    select o;
            return View(categoryProjects);
        }
        /// <summary>
        /// Matches titles across every category, not only "c++".
        /// </summary>
        public ActionResult project1(string title)
        {
            
            IQueryable<projects> projectsWithTitle = from r in db.userProject
                                                     where r.title.Equals(title)
                                                     select r;

            return View(projectsWithTitle);
        }

        public ActionResult comment(String codeid)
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
            // Requires a session username; otherwise the comment is dropped and the user is
            // redirected to Home.
            if (Session["username"] == null)
                return RedirectToAction("Index", "Home");
            userComment c = new userComment();
            commentDB cdb = new commentDB();
            
                c.comment = comments;
                c.code = codeid;
                c.username = (String)Session["username"];
                cdb.commentdata.InsertOnSubmit(c);
                cdb.SubmitChanges();
                
            
            // Passing codeid as a route value brings the user back to the same comment list.
            return RedirectToAction("comment", "cplus", new { codeid = c.code });
        }
    }
}
