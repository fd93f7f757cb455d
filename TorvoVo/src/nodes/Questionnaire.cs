/*
 * Works out an object's failure frequency from the enabled questionnaire answers. GetFrequency
 * reloads the static QuestionList, and GetScores reads that list to sum the answer scores and
 * scale them to 0..1. Those scores are weighted by the group factors from GetFunctionGroupFreq.
 * For each of three function groups, the weighted scores pick a point between the low and medium
 * estimates, or between the medium and high ones. The three results are then added together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Northwoods.Go;
using TorvoVo.DataModel;

namespace TorvoVo.nodes
{
    public class Questionnaire
    {
        /// <summary>
        /// Shared between methods. GetAllQuestions fills it, and GetScores reads it, so
        /// GetAllQuestions must run before GetScores.
        /// </summary>
        public static List<Questions> QuestionList;

        /// <summary>
        /// Keeps only questions whose Enabled value is present and equal to 1; a null Enabled drops
        /// the question.
        /// </summary>
        public static void GetAllQuestions()
        {
            QuestionList = DataProvider.Questions.Where(m => m.Enabled != null && m.Enabled.Value == 1).ToList();
        }

        /// <summary>
        /// ObjectFreqs holds one row per function group 0..2, with columns 0, 1 and 2 as the low,
        /// medium and high estimates. The return value is the sum over the three groups.
        /// </summary>
        public static double GetFrequency(double[,] ObjectFreqs)
        {
            double tmp=0;
            double TotaalScore, MediaanScore, MinScore, MaxScore, H3, H2, H4,Frequency;
            GetAllQuestions();
            int count = QuestionList.Count;
            for (int i=0;i<3;i++)
            {
                 H3 = 0;
                 H2 = 0;
                 H4 = 0;
                for (int j = 0; j < QuestionList.Count; j++)
                {
                    // GetScores sums over the whole list and ignores j, so each pass gets the same
                    // totals. The sums therefore become those totals times the added-up weights of
                    // the questions visited.
                    GetScores(j, out TotaalScore, out MediaanScore, out MinScore, out MaxScore);
                    double functionGroupFreq = GetFunctionGroupFreq(QuestionList[j].GroupID.Value, i);
                    // A weight of -1 ends this group's inner loop, and the sums gathered so far
                    // are kept.
                    if (functionGroupFreq == -1)
                        break;
                    H2 = H2+TotaalScore*functionGroupFreq;
                    H3 += MediaanScore * GetFunctionGroupFreq(QuestionList[j].GroupID.Value, i);
                    H4 += MaxScore * GetFunctionGroupFreq(QuestionList[j].GroupID.Value, i);

                }
                // -1 marks "not yet decided"; each zero check below overwrites it with 0.
                Frequency = -1;
               
                // A total below the median interpolates between low and medium; otherwise it
                // interpolates between medium and high.
                if ((H2 < H3))
                {
                    if ((H3 == 0))
                    {
                        Frequency = 0;
                    }

                    if ((H2 == 0))
                    {
                        Frequency = 0;
                    }

                    if ((ObjectFreqs[i, 0] == 0))
                    {
                        Frequency = 0;
                    }

                    if ((ObjectFreqs[i, 1] == 0))
                    {
                        Frequency = 0;
                    }

                    if ((Frequency != 0))
                    {
                        double V1;
                        double V2;
                        V1 = ObjectFreqs[i, 0];
                        V2 = ObjectFreqs[i, 1];
                        if ((V2 == V1))
                        {
                            Frequency = 0;
                        }
                        else
                        {
                            // Example: H2=0.25, H3=0.5, V1=1, V2=10 gives log10(10)=1, then
                            // 0.5^1*9=4.5, so this group adds 1+4.5=5.5.
                            Frequency = (Math.Pow((H2 / H3), (Math.Log(Convert.ToDouble(V2 / V1)) / Math.Log(10))) * (V2 - V1));
                           
                        }
                    }
                    tmp = tmp + ObjectFreqs[i, 0] +Frequency;
          
                }
                else
                {
                    if ((H3 == 1))
                    {
                        H3 = 1;
                    }

                    if ((H3 == 0))
                    {
                        Frequency = 0;
                    }

                    if ((H2 == 0))
                    {
                        Frequency = 0;
                    }

                    if ((ObjectFreqs[i, 2] == 0))
                    {
                        Frequency = 0;
                    }

                    if ((ObjectFreqs[i,1] == 0))
                    {
                        Frequency = 0;
                    }

                    if ((Frequency == -1))
                    {
                        if ((ObjectFreqs[i, 1] == ObjectFreqs[i,2]))
                        {
                            Frequency = 0;
                        }
                        else
                        {
                            // The exponent uses a base-100 log. Example: H2=0.75, H3=0.5, H4=1,
                            // medium 1, high 100 gives 0.5^1*99=49.5, so this group adds
                            // 1+49.5=50.5.
                            Frequency = (Math.Pow(((H2 - H3) / (H4 - H3)), Math.Log(Convert.ToDouble(ObjectFreqs[i, 2] / ObjectFreqs[i, 1])) / Math.Log(100))) * (ObjectFreqs[i,2] - ObjectFreqs[i, 1]);
                        }
                    }

                    tmp = tmp + ObjectFreqs[i,1] +Frequency;
                }

           }

       
            Frequency = tmp;
            return Frequency;
        }

        /// <summary>
        /// Looks up the weight for a question's group ID and a function group index 0..2.
        /// </summary>
        public static double GetFunctionGroupFreq(int groupId, int Fg)
        {
            return Constant.QuestionnaireFrequency[groupId,Fg];
        }

        /// <summary>
        /// An answer of 1..4 picks Score1..Score4, and any other value adds nothing. The minimum
        /// adds Score1. A question with no Answer4 counts as three-choice: its maximum is Score3
        /// and its median is Score2. Otherwise the maximum is Score4 and the median is the mean of
        /// Score2 and Score4.
        /// </summary>
        public static void GetScores(int j,out double TotaalScore, out double MediaanScore, out double MinScore, out double MaxScore)
        {

            List<Questions> QuestionList = Questionnaire.QuestionList;
            int count = QuestionList.Count;
            int answer;
            TotaalScore = 0;
            MinScore = 0;
            MaxScore = 0;
            MediaanScore = 0;
            count = 0;
            while ((count < QuestionList.Count))
            {
                Questions question = QuestionList[count];
                answer = (question.ActualAnswer == null) ? question.DefaultAnswer.Value : question.ActualAnswer.Value;
                switch (answer)
                {
                    case 1:
                        TotaalScore = TotaalScore + question.Score1.Value;
                        break;
                    case 2:
                        TotaalScore = TotaalScore + question.Score2.Value;
                        break;
                    case 3:
                        TotaalScore = TotaalScore + question.Score3.Value;
                        break;
                    case 4:
                        TotaalScore = TotaalScore + question.Score4.Value;
                        break;
                }
                MinScore = MinScore + question.Score1.Value;
                MaxScore = MaxScore + ((string.IsNullOrEmpty(question.Answer4)) ? question.Score3.Value : question.Score4.Value);
                MediaanScore = MediaanScore + ((string.IsNullOrEmpty(question.Answer4)) ? question.Score2.Value : (question.Score2.Value + question.Score4.Value) / 2d);
                count++;
            }
            // Equal minimum and maximum would divide by zero, so the total and median return as 0
            // while MinScore and MaxScore stay raw sums.
            if ((MaxScore - MinScore == 0))
            {
                TotaalScore = 0;
                MediaanScore = 0;
                return;
            }
            // Example: min 2, max 8 and total 5 scale to (5-2)/6 = 0.5.
            TotaalScore = (TotaalScore - MinScore) / (MaxScore - MinScore);
            MediaanScore = (MediaanScore - MinScore) / (MaxScore - MinScore);
            MaxScore = 1;
            MinScore = 0;
        }
    }
}
