/*
 * Internal holder for the outcome of a desk update: a status code, a message and a sign, plus the
 * user, shop and table fields of a desk. Every string starts empty and Max and Mix start at 0. The
 * class only stores what is set and has no other behaviour.
 */
namespace MelreRo.FenneVex.Application
{
    internal class WangDeskUpdateResponse
    {
        private string message = string.Empty;
        private int status;
        private string sign = string.Empty;

        /// <summary>
        /// Status is an int with no set of values defined here, so its meaning depends on the code
        /// that fills it.
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        /// <summary>
        /// The user and shop ids are strings that start empty, so an unset id reads as "" and not
        /// null.
        /// </summary>
        private string user_id = string.Empty;

        public string User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        private string shop_id = string.Empty;

        public string Shop_id
        {
            get { return shop_id; }
            set { shop_id = value; }
        }

        /// <summary>
        /// Table identity is split across Table_id, Table_name and Table_num, each kept as a free
        /// string.
        /// </summary>
        private string table_id = string.Empty;

        public string Table_id
        {
            get { return table_id; }
            set { table_id = value; }
        }

        /// <summary>
        /// Max and Mix are stored separately, and nothing checks one against the other.
        /// </summary>
        private int max;

        public int Max
        {
            get { return max; }
            set { max = value; }
        }

        private int mix;

        public int Mix
        {
            get { return mix; }
            set { mix = value; }
        }

        private string table_name = string.Empty;

        public string Table_name
        {
            get { return table_name; }
            set { table_name = value; }
        }

        private string table_num = string.Empty;

        public string Table_num
        {
            get { return table_num; }
            set { table_num = value; }
        }

        private string table_type = string.Empty;

        public string Table_type
        {
            get { return table_type; }
            set { table_type = value; }
        }

        /// <summary>
        /// Kept as a string, like Table_status on WangDeskUpdateArg, and not as an enum.
        /// </summary>
        private string table_status = string.Empty;

        public string Table_status
        {
            get { return table_status; }
            set { table_status = value; }
        }

    }
}
