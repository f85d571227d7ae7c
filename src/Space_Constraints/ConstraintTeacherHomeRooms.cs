/*
 * Carries a weight percentage, a teacher and a set of preferred rooms for one space constraint,
 * and converts it to and from XML. The rooms are kept in two forms: a '~'-joined string and a
 * SortedList keyed by room name. ImportFromXML fills only the string and the count, and
 * String2List_InternalConversion builds the list from them. GenerateXML reads the rooms from the
 * list, so that conversion has to sit between import and export.
 */
using System;
using System.Collections;
using System.Xml;
using System.Security;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects.Space_Constraints
{
	public class ConstraintTeacherHomeRooms : Space_Constraint
	{
		public ConstraintTeacherHomeRooms()
		{
			this.Tag_Constraint = DEFINE.Tag_ConstraintTeacherHomeRooms;
		}

		#region *** GETTER && SETTER ***
		private int nWeightPercentage;
		public int Weight_Percentage
		{
			get
			{
				return nWeightPercentage;
			}
			set
			{
				nWeightPercentage = value;
			}
		}
		private string sTeacher;
		public string Teacher
		{
			get
			{
				return sTeacher;
			}
			set
			{
				sTeacher = value;
			}
		}
		private int nNumberOfPreferredRooms;
		public int Number_of_Preferred_Rooms
		{
			get
			{
				return nNumberOfPreferredRooms;
			}
			set
			{
				nNumberOfPreferredRooms = value;
			}
		}
		/// <summary>
		/// Key and value are both the room name, so each room appears once and they come out in key
		/// order.
		/// </summary>
		SortedList Preferred_Rooms_List;
		/// <summary>
		/// Rooms are joined with '~', such as "A101~B202". String2List_InternalConversion splits
		/// this string again.
		/// </summary>
		private string sPreferredRoomList;
		public string Preferred_Room_List
		{
			get
			{
				return sPreferredRoomList;
			}
			set
			{
				sPreferredRoomList = value;
			}
		}
		#endregion

		#region *** PUBLIC METHOD ***
		/// <summary>
		/// The scalar fields are copied directly. The cast throws if the source is not a
		/// ConstraintTeacherHomeRooms.
		/// </summary>
		public override void AssigningObject ( AbstractObject aoObject )
		{
			ConstraintTeacherHomeRooms cthrNew = (ConstraintTeacherHomeRooms) aoObject;
			this.Weight_Percentage = cthrNew.Weight_Percentage;
			this.Teacher = cthrNew.Teacher;
			this.Number_of_Preferred_Rooms = cthrNew.Number_of_Preferred_Rooms;
			this.Preferred_Room_List = cthrNew.Preferred_Room_List;
			// The source's list is copied on the next line, so the two objects do not share it.
			this.Preferred_Rooms_List = cthrNew.Preferred_Rooms_List == null ? null : new SortedList(cthrNew.Preferred_Rooms_List);
		}

		/// <summary>
		/// Splits Preferred_Room_List on '~' and adds each piece to the list, so "A~B~C" yields A,
		/// B and C. A zero count skips the split and leaves the list as it was; otherwise the count
		/// is not compared with the number of pieces. A room already in the list makes Add throw
		/// ArgumentException, so a second run on a filled list throws.
		/// </summary>
		public void String2List_InternalConversion ()
		{
			if ( this.Preferred_Rooms_List == null ) this.Preferred_Rooms_List = new SortedList ();
			if ( this.Number_of_Preferred_Rooms == 0 ) return ;

			int nIndex ;
			string sString , sRoom ;
			sString = this.Preferred_Room_List ;
			nIndex = sString.IndexOf ( '~' );
			while ( nIndex != -1 )
			{
				sRoom = sString.Substring ( 0 , nIndex );
				sString = sString.Substring ( nIndex + 1 );
				nIndex = sString.IndexOf ( '~' );
				this.Preferred_Rooms_List.Add ( sRoom , sRoom );
			}
			// Text after the last '~', or the whole string when there is none, is the final room.
			// An empty string adds one empty name.
			sRoom = sString;
			this.Preferred_Rooms_List.Add ( sRoom , sRoom );
		}

		#region * GENERATE XML FILE *
		public override String GenerateXML () 
		{
			return String.Format ( "{0}{1}{2}{3}{4}{5}" , 
				this.GenerateXML_ConstraintTeacherHomeRooms_Begin () , 
				this.GenerateXML_ConstraintTeacherHomeRooms_Weight_Percentage () , 
				this.GenerateXML_ConstraintTeacherHomeRooms_Teacher () , 
				this.GenerateXML_ConstraintTeacherHomeRooms_Number_of_Preferred_Rooms () , 
				this.GenerateXML_ConstraintTeacherHomeRooms_Preferred_Room_List () , 
				this.GenerateXML_ConstraintTeacherHomeRooms_End () );
		}
		#endregion

		#region * IMPORT FROM XML FILE *
		/// <summary>
		/// Follows the same snapshot pattern as the other imports. Parsed values pass through this
		/// object into a new instance, and the MemberwiseClone snapshot is copied back at the end.
		/// </summary>
		public override AbstractObject ImportFromXML (XmlNode Node)
		{
			ConstraintTeacherHomeRooms cthrObject = (ConstraintTeacherHomeRooms) this.MemberwiseClone () ;

			this.Weight_Percentage = Convert.ToInt32 ( Node.SelectSingleNode ( DEFINE.Tag_ConstraintTeacherHomeRooms_Weight_Percentage ).InnerText ) ;
			this.Teacher = Node.SelectSingleNode ( DEFINE.Tag_ConstraintTeacherHomeRooms_Teacher ).InnerText ;
			// The count comes from its own element, not from the number of room elements read
			// below.
			this.Number_of_Preferred_Rooms = Convert.ToInt32 ( Node.SelectSingleNode ( DEFINE.Tag_ConstraintTeacherHomeRooms_Number_of_Preferred_Rooms ).InnerText );
			
			XmlNodeList lstPreferred_Room = Node.SelectNodes ( DEFINE.Tag_ConstraintTeacherHomeRooms_Preferred_Room );
			string sPreferred_Room = "" ;
			// Sorting by room name puts the joined string in key order whatever the XML order, so
			// rooms B then A give "A~B". A repeated room makes Add throw ArgumentException.
			SortedList lsRoom_Sorted = new SortedList ();
			foreach ( XmlNode Node_Room in lstPreferred_Room )
			{
				string sRoom = Node_Room.InnerText ;
				lsRoom_Sorted.Add ( sRoom , sRoom );
			}
			for ( int i = 0 ; i < lsRoom_Sorted.Count ; i++ )
			{
				string sRoom = (string) lsRoom_Sorted.GetByIndex (i);
				// The separator goes before every room but the first, so no leading or trailing
				// '~' appears.
				if ( sPreferred_Room != "" ) 
				{
					sPreferred_Room += '~' ;
				}
				sPreferred_Room += sRoom;
			}
			this.Preferred_Room_List = sPreferred_Room;

			ConstraintTeacherHomeRooms cthrNew = new ConstraintTeacherHomeRooms ();
			// Only the string and the count carry the rooms, since the sorted list built here is
			// never stored and this object's list is not handed on. String2List_InternalConversion
			// has to run on the result before it is written out.
			this.Preferred_Rooms_List = null;
			cthrNew.AssigningObject ( this );
			this.AssigningObject( cthrObject );
			return cthrNew ;
		}
		#endregion

		#region * GENERATE XML FUNCTION *
		private 	String 	GenerateXML_ConstraintTeacherHomeRooms_Begin () 
		{
			return String.Format		 ( "\t<{0}>\n"		, DEFINE.Tag_ConstraintTeacherHomeRooms ) ;
		}

		private 	String 	GenerateXML_ConstraintTeacherHomeRooms_End () 
		{
			return String.Format		 ( "\t</{0}>\n"	, DEFINE.Tag_ConstraintTeacherHomeRooms ) ;
		}

		private 	String 	GenerateXML_ConstraintTeacherHomeRooms_Weight_Percentage ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintTeacherHomeRooms_Weight_Percentage , this.Weight_Percentage.ToString () ) ;
		}

		private 	String 	GenerateXML_ConstraintTeacherHomeRooms_Teacher ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintTeacherHomeRooms_Teacher , SecurityElement.Escape(this.Teacher.ToString ()) ) ;
		}

		private 	String 	GenerateXML_ConstraintTeacherHomeRooms_Number_of_Preferred_Rooms ()
		{
			return String.Format		 ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintTeacherHomeRooms_Number_of_Preferred_Rooms , this.Number_of_Preferred_Rooms.ToString () ) ;
		}
		
		/// <summary>
		/// Writes one escaped element per room in the list's key order. An empty list returns
		/// DEFINE.NULL as it is.
		/// </summary>
		private 	String 	GenerateXML_ConstraintTeacherHomeRooms_Preferred_Room_List ()
		{
			string sXML = DEFINE.NULL ;
			for ( int i = 0 ; i < this.Preferred_Rooms_List.Count ; i ++ )
			{
				string sRoom = this.Preferred_Rooms_List.GetByIndex (i).ToString ();
				sXML += String.Format ( "\t\t<{0}>{1}</{0}>\n"	, DEFINE.Tag_ConstraintTeacherHomeRooms_Preferred_Room , SecurityElement.Escape(sRoom) );
			}
			return sXML;
		}		
		#endregion
		#endregion
	}
}
