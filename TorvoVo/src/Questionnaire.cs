/*
 * Shows the questions of DataProvider.Questions, one row each, with their group, whether the
 * question takes part in the questionnaire-based calculation (Enabled) and the chosen answer (1 to
 * 4; the default answer while none is chosen). OK writes Enabled and ActualAnswer back into the
 * question objects, which SaveProject stores, and marks the project modified.
 */
using System;
using System.Windows.Forms;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.DataUtils;

namespace TorvoVo
{
    public partial class Questionnaire : Form
    {
        public Questionnaire(GraphView view)
        {
            InitializeComponent();
        }

        private void Questionnaire_Load(object sender, EventArgs e)
        {
            foreach (Questions question in DataProvider.Questions)
            {
                int? answer = question.ActualAnswer ?? question.DefaultAnswer;
                int index = dgvQuestions.Rows.Add(question.QuestionID, question.GroupID, question.Enabled == 1, answer == null ? null : answer.ToString());
                dgvQuestions.Rows[index].Tag = question;
            }
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            dgvQuestions.EndEdit();
            foreach (DataGridViewRow row in dgvQuestions.Rows)
            {
                Questions question = (Questions)row.Tag;
                question.Enabled = (bool)row.Cells[colEnabled.Index].Value ? 1 : 0;
                if (row.Cells[colAnswer.Index].Value != null)
                    question.ActualAnswer = Convert.ToInt32(row.Cells[colAnswer.Index].Value);
            }
            AppStatus.SetCurrentDocModified(true);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
