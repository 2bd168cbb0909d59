/*
 * Maps the userdata table to user rows through LINQ to SQL attributes, and userdb exposes that
 * table over a connection from dbconnection.create.
 */
using System.Data.Linq;
using System.Web;
using System.Data.Linq.Mapping;

namespace welleNia.Models
{
    [Table(Name = "userdata")]
    public class user
    {
        /// <summary>
        /// The database assigns Id on insert, so signup leaves it unset.
        /// </summary>
        [Column(Name = "Id", IsDbGenerated = true, IsPrimaryKey = true)]
        public int id { set; get; }

        [Column(Name = "name")]
        public string name { set; get; }

        [Column(Name = "username")]
        public string username { set; get; }

        [Column(Name = "email")]
        public string email { set; get; }

        [Column(Name = "city")]
        public string city { set; get; }

        [Column(Name = "password")]
        public string password { set; get; }

    }
    public class userdb : DataContext
    {
        public Table<user> userdata;
        public userdb() : base(dbconnection.create()) 
        {
            // Binds userdata so queries and InsertOnSubmit go through this context.
            userdata = GetTable<user>();
        }


    }
}
