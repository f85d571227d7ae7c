using System;

using TimeTableLinking.Globals;

namespace TimeTableLinking.Objects
{
	/// <summary>
	/// Summary description for Comments.
	/// </summary>
	public class Comments
	{
		private string					MaHocKy_;
		private string					MaNamHoc_;
		private string					TenHocKy_;
		private string					TenNamHoc_;
		private	string					CYRAFEN_Timetable_Version_;

		public string	MaHocKy
		{
			get {return MaHocKy_;}
			set	{MaHocKy_ = value;}
		}

		public string	MaNamHoc
		{
			get {return MaNamHoc_;}
			set	{MaNamHoc_ = value;}
		}

		public string	TenHocKy
		{
			get {return TenHocKy_;}
			set	{TenHocKy_ = value;}
		}

		public string	TenNamHoc
		{
			get {return TenNamHoc_;}
			set	{TenNamHoc_ = value;}
		}

		public string CYRAFEN_Timetable_Version
		{
			get {return CYRAFEN_Timetable_Version_;}
			set	{CYRAFEN_Timetable_Version_ = value;}
		}

		/// <summary>
		/// Writes three lines, each as name_(code): the school year, the term, and then the literal
		/// "CYRAFEN_Timetable" with its version. For example, TenNamHoc "Y" and MaNamHoc "y1" give
		/// "Y_(y1)" on the first line.
		/// </summary>
		public override string ToString()
		{
			return String.Format("{0}_({1})\n{2}_({3})\n{4}_({5})", TenNamHoc, MaNamHoc, TenHocKy, MaHocKy, "CYRAFEN_Timetable", CYRAFEN_Timetable_Version);
		}
	}
}
