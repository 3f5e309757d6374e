namespace Quavarel.SpecialSend
{
    public class PlaceholderElements
    {
        public Parties Party;
        public string Title, DatabseFiledName;
        public DataTypes DataType;
        public string Parameter;

        /// <summary>
        /// Initializes the three string fields to empty strings so they are never null after
        /// default construction, while Party and DataType keep their type's default values.
        /// </summary>
        public PlaceholderElements()
        {
            Title = "";
            DatabseFiledName = "";
            Parameter = "";
        }

        /// <summary>
        /// When param is omitted, Parameter is set to an empty string.
        /// </summary>
        public PlaceholderElements(Parties party, string title, string databseFileldName, DataTypes type,
            string param = "")
        {
            Party = party;
            Title = title;
            DatabseFiledName = databseFileldName;
            DataType = type;
            Parameter = param;
        }


    }
}
