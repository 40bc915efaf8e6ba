/*
 * Reverts the app's initial database schema by dropping fifteen board game collection tables, one
 * call per table, in alphabetical order of table name.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Dradavex.MyBoardGameCollection.Maui.Migrations
{
    public partial class initialcreate : Migration
    {
        /// <summary>
        /// EF Core runs this when the migration is rolled back. Each DropTable call queues a drop
        /// operation, and the database provider runs them in the order listed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each name is passed verbatim with its _bg_ prefix, because DropTable takes the table
            // name as stored in the database, not an entity class name.
            migrationBuilder.DropTable("_bg_BoardGame");

            migrationBuilder.DropTable("_bg_BoardGameLink");

            migrationBuilder.DropTable("_bg_Category");

            migrationBuilder.DropTable("_bg_Collection");

            migrationBuilder.DropTable("_bg_Complexity");

            migrationBuilder.DropTable("_bg_Language");

            migrationBuilder.DropTable("_bg_LanguageDependency");

            migrationBuilder.DropTable("_bg_Location");

            migrationBuilder.DropTable("_bg_Mechanic");

            migrationBuilder.DropTable("_bg_Media");

            migrationBuilder.DropTable("_bg_Person");

            migrationBuilder.DropTable("_bg_PlaySession");

            migrationBuilder.DropTable("_bg_PlaySessionPlayer");

            migrationBuilder.DropTable("_bg_Tag");

            migrationBuilder.DropTable("_bg_Type");
        }
    }
}
