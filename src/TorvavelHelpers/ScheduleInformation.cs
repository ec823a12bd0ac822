using System;
using System.Collections.Generic;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
    /// <summary>
    /// Holds information to display in the combobox that displays the available schedules.
    /// </summary>
    public class ScheduleInformationList : List<ScheduleInformation>
    {
        
        /// <summary>
        /// Finds the first entry in this list that contains the schedule number.
        /// </summary>
        /// <param name="scheduleNumber">The schedule number to find.</param>
        /// <returns>Null if the schedule number was not found.</returns>
        public ScheduleInformation Find(int scheduleNumber)
        {
            // Matches any entry whose range holds the number, so a range entry can be returned for
            // a number within it; first match in list order wins.
            return Find(si => si.Contains(scheduleNumber));
        }

        /// <summary>
        /// Accumulates the number of schedules.
        /// </summary>
        public int CountSchedules
        {
            get
            {
                int countSchedules = 0;
                // Range entries add each number they span, so the total counts schedules rather
                // than entries.
                ForEach(si => countSchedules += si.CountSchedules);
                return countSchedules;
            }
        }


    }

    /// <summary>
    /// Contains the schedule number or schedule numbers and description of a single item in the schedules list.
    /// </summary>
    public class ScheduleInformation
    {
        /// <summary>
        /// The start number of the schedules_x column. If the schedule number is not a x4xx number, 
        /// this field will be equal to the schedule number.
        /// </summary>
        public readonly int StartNumber;

        /// <summary>
        /// The end number of the schedules_x column. If the schedule number is not a x4xx number, 
        /// this field will be equal to the schedule number.
        /// </summary>
        public readonly int EndNumber;

        /// <summary>
        /// Number of schedules, if this is a normal schedule then it will be one.
        /// Otherwise it will be the number of rows that the four columns spans.
        /// </summary>
        public int CountSchedules
        {
            // Inclusive range. Example: 4100 to 4103 gives 4.
            get { return (EndNumber - StartNumber + 1); }
        }

        /// <summary>
        /// This is used to display the schedulle information in the combobox
        /// </summary>
        public readonly string Description;


        /// <summary>
        /// Range entries get no description; ToString shows only the range.
        /// </summary>
        public ScheduleInformation(int startNumber, int endNumber)
        {
            this.StartNumber = startNumber;
            this.EndNumber = endNumber;
        }

        public ScheduleInformation(int number)
        {
            this.StartNumber = number;
            this.EndNumber = StartNumber;
            this.Description = null;
        }

        public ScheduleInformation(int number, string description)
            : this(number)
        {
            this.Description = description;
        }

        public bool Contains(int scheduleNumber)
        {
            return scheduleNumber >= StartNumber && scheduleNumber <= EndNumber;
        }


        /// <summary>
        /// A range shows as "start-end" and ignores Description; a single number shows with its
        /// description when it has one.
        /// </summary>
        public override string ToString()
        {
            if (StartNumber != EndNumber)
                return StartNumber + "-" + EndNumber;

            if (string.IsNullOrEmpty(Description))
                return StartNumber.ToString();

            return StartNumber + " " + Description;
        }
    }

}
