/*
 * Holds a question text and its tooltip text as two plain get/set string properties, both null
 * until assigned.
 */
namespace TorvoVo.DataModel
{
    public class QuestionnaireData
    {
        private string question;
        public string Question
        {
            get { return question; }
            set { question = value; }
        }

        private string tooltip;
        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; }
        }
    }
}
