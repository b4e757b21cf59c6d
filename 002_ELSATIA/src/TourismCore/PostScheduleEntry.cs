/*
 * Turns a post's stored start and end tick counts into DateTime values. The private tick
 * properties use the StartTickCount and EndTickCount names that PostSqlBuilder.SelectPostSchedule
 * gives as aliases.
 */
using System;

namespace TourismCore
{
	public class PostScheduleEntry
	{
		long m_startTickCount;
		long m_endTickCount;
        int m_postId;

		public PostScheduleEntry ()
		{ }

		long StartTickCount
		{
			get { return this.m_startTickCount; }
			set { this.m_startTickCount = value; }
		}

		long EndTickCount
		{
			get { return this.m_endTickCount; }
			set { this.m_endTickCount = value; }
		}

        public int PostId
        {
            get { return this.m_postId; }
            private set { this.m_postId = value; }
        }

		public DateTime StartDateTime
		{
			get { return new DateTime (this.StartTickCount); }
		}

		public DateTime EndDateTime
		{
			get { return new DateTime (this.EndTickCount); }
		}

	}
}
