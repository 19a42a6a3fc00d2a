/*
 * Describes one importable field with a key name, a display caption and a required flag, set
 * either through the properties or through one of four constructors.
 */
namespace Evmenia.DranoNo.Windows.WinForms
{
    public class ImportField
    {
        /// <summary>
        /// Backing fields for Name and Caption; values are stored as given, including null.
        /// </summary>
        private string name, caption;

        /// <summary>
        /// 标准字段名字
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 显示字段名字
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Defaults to false, so fields built by the parameterless or two-string constructors are
        /// optional.
        /// </summary>
        private bool mustRequest = false;
        /// <summary>
        /// 必须的
        /// </summary>
        public bool MustRequest
        {
            get { return mustRequest; }
            set { mustRequest = value; }
        }

        public ImportField()
        {
        }

        public ImportField(string name, string caption)
        {
            this.Name = name;
            this.Caption = caption;
        }

        public ImportField(string name, string caption, bool mustRequest)
        {
            this.Name = name;
            this.Caption = caption;
            this.MustRequest = mustRequest;
        }

        /// <summary>
        /// Uses one string for both Name and Caption; for example ("Amount", true) gives Name
        /// "Amount", Caption "Amount" and MustRequest true.
        /// </summary>
        public ImportField(string nameAndCaption, bool mustRequest)
        {
            this.Name = nameAndCaption;
            this.Caption = nameAndCaption;
            this.MustRequest = mustRequest;
        }
    }
}
