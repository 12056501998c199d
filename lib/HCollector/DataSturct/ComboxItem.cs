namespace HCollector.DataSturct
{
    /// <summary>
    /// An entry of a combo or list box: the value it stands for (Data) and the text it shows (Name, which
    /// ToString gives the box).
    /// </summary>
    public class ComboxItem
    {
        public object Data;
        public string Name;

        public ComboxItem(object data, string name)
        {
            Data = data;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
