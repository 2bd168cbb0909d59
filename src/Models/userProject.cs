/*
 * Maps the Projects table to projects rows, and userProjectdb exposes them as userProject over a
 * connection from dbconnection.create. The language controllers filter this table by category and
 * title, and the upload action inserts into it.
 */
using System.Web;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace welleNia.Models
{
    [Table(Name = "Projects")]
    public class projects
    {
        [Column(Name = "id", IsDbGenerated = true, IsPrimaryKey = true)]
        public int id { set; get; }

        [Column(Name = "title")]
        public string title { set; get; }

        [Column(Name = "category")]
        public string category { set; get; }

        [Column(Name = "description")]
        public string description { set; get; }

        [Column(Name = "features")]
        public string features { set; get; }

        [Column(Name = "benefits")]
        public string benefits { set; get; }

        /// <summary>
        /// Stored as culture-formatted text, not a DateTime, so any ordering by it is string
        /// ordering.
        /// </summary>
        [Column(Name = "date")]
        public string date { set; get; }
        
        /// <summary>
        /// New uploads start at zero.
        /// </summary>
        [Column(Name = "vote")]
        public int vote { set; get; }

        [Column(Name = "username")]
        public string username { set; get; }

    }
    public class userProjectdb : DataContext
    {
        public Table<projects> userProject;

        public userProjectdb() : base(dbconnection.create()) 
        {
            userProject = GetTable<projects>();
        }

    }
}
