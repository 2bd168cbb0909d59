/*
 * Maps the comment table: each row holds the text, the code it belongs to and the author's
 * username, and commentDB exposes those rows over a connection from dbconnection.create.
 */
using System.Web;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace welleNia.Models
{
    [Table(Name = "comment")]
    public class userComment
    {
        [Column(Name = "Id", IsDbGenerated = true, IsPrimaryKey = true)]
        public int id { set; get; }

        [Column(Name = "comment")]
        public string comment { set; get; }
  
        /// <summary>
        /// Holds the codeid that the comment pages filter on.
        /// </summary>
        [Column(Name = "code")]
        public string code { set; get; }

        [Column(Name = "username")]
        public string username { set; get; }


    }
    public class commentDB : DataContext
    {
        public Table<userComment> commentdata;

        public commentDB() : base(dbconnection.create())
        {
            commentdata = GetTable<userComment>();
        }
    }
}
