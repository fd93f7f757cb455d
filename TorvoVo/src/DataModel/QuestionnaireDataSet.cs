/*
 * Builds a fixed list of questionnaire entries, all of which are created in the constructor in one
 * set order. Callers read them through QuestionList, where an entry's position in the list is what
 * tells it apart from the others.
 */
using System.Collections.Generic;
using TorvoVo.subgraphing;

namespace TorvoVo.DataModel
{
    public class QuestionnaireDataSet
    {
        private List<QuestionnaireData> questionList;
        /// <summary>
        /// The setter replaces the whole list, which drops the entries the constructor built.
        /// </summary>
        public List<QuestionnaireData> QuestionList
        {
            get { return questionList; }
            set { questionList = value; }
        }

        /// <summary>
        /// Constructor for the QuestionnaireDataSet.
        /// </summary>
        public QuestionnaireDataSet() 
        {
            // The list is rebuilt on every construction, so each QuestionnaireDataSet gets its own
            // 23 entries.
            questionList = new List<QuestionnaireData>();

            // The first two entries have the same question text and differ only in their Tooltip,
            // "1" and "2".
            QuestionnaireData RQ = new QuestionnaireData();
            RQ.Question = "In hoeverre is er sprake van een adequate zonering tussen de verschillende installaties / activiteiten binnnen de inrichting";
            RQ.Tooltip = "1";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "In hoeverre is er sprake van een adequate zonering tussen de verschillende installaties / activiteiten binnnen de inrichting";
            RQ.Tooltip = "2";
            questionList.Add(RQ);

            // The third entry has an empty question and the Tooltip "3".
            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "3";
            questionList.Add(RQ);

            // From here on, the 20 remaining entries have an empty question and an empty tooltip.
            // Because they are all alike, only their place in the list (fourth through
            // twenty-third) separates them.
            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

            RQ = new QuestionnaireData();
            RQ.Question = "";
            RQ.Tooltip = "";
            questionList.Add(RQ);

        }
    }
}
