/*
 * Builds a month grid of day cells for a WPF calendar control and keeps one selected day in step
 * with that control. GLCalendar is a collection of seven-cell weeks in which each row starts on
 * Sunday, and the first and last rows are padded with days from the neighbouring months. Each
 * rebuild clears and refills the grid, while a selection inside the shown month only moves a
 * reference. The navigation methods and the Year, Month and Day setters all go through
 * BuildCalendar, which raises SelectedChanged when the selected cell changes. GLCalendarControl
 * holds a calendar in Items, copies the selected date into the read-only CurrentDay and re-raises
 * the change as a bubbling routed event, while routed commands on the control drive navigation and
 * day selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GLDateView {
	/// <summary>
	/// Rows are GLCalendarWeek items in display order. mYear and mMonth name the month the grid was
	/// built for, which can differ from the selected day's month once a padding cell from a
	/// neighbouring month has been selected through Current.
	/// </summary>
	public class GLCalendar : ObservableCollection<GLCalendarWeek>, INotifyPropertyChanged {
		int mYear;
		int mMonth;

		public event EventHandler SelectedChanged;
		public event EventHandler CurrentChanged;

		#region Constructors
		public GLCalendar()
			: this( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day ) {
		}
		public GLCalendar( DateTime date )
			: this(date.Year, date.Month, date.Day) {
		}
		public GLCalendar( int year, int month )
			: this( year, month, 1 ) {
		}
		/// <summary>
		/// Starts as the Empty sentinel, whose Year, Month and Day read 0, and mYear and mMonth
		/// also start at 0, so the constructor's BuildCalendar call matches neither early return
		/// and always builds a grid.
		/// </summary>
		GLCalendarDay mCurrent = GLCalendarDay.Empty;

		public GLCalendar( int year, int month, int day ) {
			BuildCalendar( year, month, day );
		}
		#endregion

		#region Public Properties
		public int Year {
			get { return mYear; }
			set {
				// Keeps the selected day number. If that day does not exist in the target month,
				// BuildCalendar clamps it: 29 February 2024 becomes 28 February 2025. An
				// out-of-range year makes BuildCalendar return false and leaves the grid as it
				// was.
				if(BuildCalendar(
					value,
					mMonth,
					mCurrent == null ? 1 : mCurrent.Day )) {
						OnPropertyChanged( new PropertyChangedEventArgs( "Year" ) );
				}
			}
		}

		public int Month {
			get { return mMonth; }
			set {
				if(BuildCalendar(
					mYear,
					value,
					mCurrent == null ? 1 : mCurrent.Day )) {
						OnPropertyChanged( new PropertyChangedEventArgs( "Month" ) );
				}
			}
		}

		public int Day {
			get { return mCurrent.Day; }
			set {
				// Within the shown month this goes through setDay, so a day number absent from the
				// grid, such as 0, or 31 in a 30-day month, returns false and changes nothing.
				if(BuildCalendar( mYear, mMonth, value ))
					OnPropertyChanged( new PropertyChangedEventArgs( "Day" ) );
			}
		}

		public GLCalendarDay Current {
			get { return mCurrent; }
			set {
				// Ignores null, Empty and a day whose date equals the selected one. Matching is by
				// date against every cell, padding cells included, so the stored reference is the
				// grid's own cell rather than the argument. A date not in the grid changes nothing
				// and raises nothing.
				if((value == null || value == GLCalendarDay.Empty || value == mCurrent || value.Value.Date == mCurrent.Value.Date )) return;//only same value

				bool found = false;
				foreach(GLCalendarWeek week in this) {
					foreach(GLCalendarDay day in week) {
						if(day.IsEmpty) continue;
						if(day.Value.Date == value.Value.Date) {
							mCurrent = day;
							found = true;
							// Only Day and SelectedChanged are raised here; the IsCurrent
							// notifications for the old and new cells are raised by the
							// GLCalendarDay.IsCurrent setter when that setter is the caller.
							OnPropertyChanged( new PropertyChangedEventArgs( "Day" ) );
							OnSelectedChanged( new EventArgs() );
							break;
						}
					}
					if(found == true) break;
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Takes the same path as the setters: a date in the shown month only moves the selection,
		/// and any other month rebuilds the grid.
		/// </summary>
		public void SetValue( DateTime date ) {
			BuildCalendar( date );
		}
		/// <summary>
		/// When the selected day lies in the shown month the whole date moves, and
		/// DateTime.AddYears clamps a missing day, so 29 February 2024 gives 28 February 2025.
		/// </summary>
		public void NextYear() {
			// same year and same month
			if(mCurrent.Year == mYear && mCurrent.Month == mMonth) {
				BuildCalendar( mCurrent.Value.AddYears( 1 ) );

				return;
			}

			// A padding cell is selected here, so the step starts from the shown month and keeps
			// the selected day's number, clamped to the target month: a shown March 2024 with 29
			// February selected gives 29 March 2025. Today's day number is used when Empty is
			// selected.
			int year = mYear + 1, month = mMonth;
			int day = mCurrent == null || mCurrent == GLCalendarDay.Empty ? DateTime.Now.Day : mCurrent.Value.Day;
			DateTime max = CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime.Date;

			// Past the last year the culture's calendar supports, the call does nothing.
			if(year > max.Year) return;

			// The month is clamped to the count that the current culture's calendar reports for
			// the new year.
			int months = CultureInfo.CurrentCulture.Calendar.GetMonthsInYear( year );
			if(month > months) month = months;
			int days = CultureInfo.CurrentCulture.Calendar.GetDaysInMonth( year, month );
			if(day > days) day = days;

			BuildCalendar( year, month, day );
		}
		/// <summary>
		/// Mirrors NextYear one year back and stops at the culture calendar's first supported year.
		/// </summary>
		public void PreviousYear() {
			// same year and same month
			if(mCurrent.Year == mYear && mCurrent.Month == mMonth) {
				BuildCalendar( mCurrent.Value.AddYears( -1 ) );

				return;
			}

			int year = mYear - 1, month = mMonth;
			int day = mCurrent == null || mCurrent == GLCalendarDay.Empty ? DateTime.Now.Day : mCurrent.Value.Day;
			DateTime min = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime.Date;

			if(year < min.Year) return;

			int months = CultureInfo.CurrentCulture.Calendar.GetMonthsInYear( year );
			if(month > months) month = months;
			int days = CultureInfo.CurrentCulture.Calendar.GetDaysInMonth( year, month );
			if(day > days) day = days;

			BuildCalendar( year, month, day );
		}
		/// <summary>
		/// AddMonths clamps the day, so 31 January goes to the last day of February. With a padding
		/// cell selected, the month after the shown one is used, rolling over at the year's month
		/// count: a shown December 2024 gives January 2025.
		/// </summary>
		public void NextMonth() {
			// same year and same month
			if(mCurrent.Year == mYear && mCurrent.Month == mMonth) {
				BuildCalendar( mCurrent.Value.AddMonths( 1 ) );

				return;
			}

			int year = mYear, month = mMonth + 1;
			int day = mCurrent == null || mCurrent == GLCalendarDay.Empty ? DateTime.Now.Day : mCurrent.Value.Day;
			int months = CultureInfo.CurrentCulture.Calendar.GetMonthsInYear( year );

			if(month > months) {
				year++;
				DateTime max = CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime.Date;
				if(year > max.Year) return;

				month = 1;
			}

			int days = CultureInfo.CurrentCulture.Calendar.GetDaysInMonth( year, month );
			if(day > days) day = days;

			BuildCalendar( year, month, day );
		}
		/// <summary>
		/// Stepping back from month 1 goes to the last month of the previous year as the culture's
		/// calendar counts it, so a shown January 2025 gives December 2024. Before the first
		/// supported year nothing happens.
		/// </summary>
		public void PreviousMonth() {
			// same year and same month
			if(mCurrent.Year == mYear && mCurrent.Month == mMonth) {
				BuildCalendar( mCurrent.Value.AddMonths( -1 ) );

				return;
			}

			int year = mYear, month = mMonth - 1;
			int day = mCurrent == null || mCurrent == GLCalendarDay.Empty ? DateTime.Now.Day : mCurrent.Value.Day;
			DateTime min = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime.Date;

			if(month < 1) {
				year--;
				if(year < min.Year) return;

				month = CultureInfo.CurrentCulture.Calendar.GetMonthsInYear( year );
			}
			int days = CultureInfo.CurrentCulture.Calendar.GetDaysInMonth( year, month );
			if(day > days) day = days;

			BuildCalendar( year, month, day );
		}
		/// <summary>
		/// Uses the local date. If today is already selected in the shown month, BuildCalendar
		/// returns true without raising any event.
		/// </summary>
		public void Today() {
			BuildCalendar( DateTime.Now.Date );
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Walks every cell in order past the previous month's days. When no day matches, the
		/// method returns false and the current day stays.
		/// </summary>
		bool setDay( int day ) {
			// Cells are walked row by row, so a day number that appears twice resolves to the
			// shown month's cell: day 3 picks this month's 3rd, not a trailing next-month 3rd.
			foreach(GLCalendarWeek week in this)
				foreach(GLCalendarDay d in week)
					if(d.IsEmpty == false && d.IsPreviousMonth == false && d.Day == day) {
						GLCalendarDay old = mCurrent;

						mCurrent = d;
						OnPropertyChanged( new PropertyChangedEventArgs( "Current" ) );
						OnPropertyChanged( new PropertyChangedEventArgs( "Day" ) );
						// Both the new and the old cell announce IsCurrent, so bindings on either
						// cell re-read it.
						d.OnPropertyChanged( "IsCurrent" );
						if(old != null)
							old.OnPropertyChanged( "IsCurrent" );
						OnSelectedChanged( new EventArgs() );

						return true;
					}
					else
					{
						OnPropertyChanged( new PropertyChangedEventArgs( "IsCurrent" ) );
					}
			return false;
		}

		bool BuildCalendar( DateTime date ) {
			return BuildCalendar( date.Year, date.Month, date.Day );
		}

		/// <summary>
		/// Exact same year, month and day as the current day, with its month shown, returns true
		/// without rebuilding or raising events. The shown year and month only moves the selection
		/// within the existing weeks through setDay; any other month is rebuilt.
		/// </summary>
		bool BuildCalendar( int year, int month, int day ) {
			if(mCurrent != null) {
				// setting day
				if(year == mCurrent.Year && month == mCurrent.Month && day == mCurrent.Day && year == mYear && month == mMonth) return true;

				// same year and same month
				if(year == mYear && month == mMonth) return setDay( day );
			}

			// Year and month are checked against the current culture's calendar. An invalid pair
			// returns false before Clear, so a failed call leaves the grid, selection and month
			// unchanged.
			DateTime min = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime.Date;
			DateTime max = CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime.Date;
			int months = CultureInfo.CurrentCulture.Calendar.GetMonthsInYear( year );
			if(year < min.Year || year > max.Year || month < 1 || month > months) return false;

			// find first day of month
			DateTime firstDay = new DateTime( year, month, 1 );
			// Sunday is 0, so this value is both the column of day 1 and the number of leading
			// cells taken from the previous month; a month starting on Wednesday gets three.
			int firstDayOfWeek = (int)firstDay.DayOfWeek;
			int daysOfMonth = CultureInfo.CurrentCulture.Calendar.GetDaysInMonth( year, month );
			int rows = (int)Math.Ceiling( daysOfMonth / 7f );
			// A day outside 1..daysOfMonth falls back to the current day's number, or 1 when there
			// is none, kept within the month: moving from the 31st into a 30-day month gives the 30th.
			if(day < 1 || day > daysOfMonth) day = mCurrent == null || mCurrent.Day < 1 ? 1 : Math.Min( mCurrent.Day, daysOfMonth );
			//clear
			Clear();
			// x is the column within the row being filled and y counts completed rows.
			int x = 0;
			int y = 0;
			GLCalendarWeek week = new GLCalendarWeek();
			GLCalendarDay glDay = GLCalendarDay.Empty;
			// previous month
			if(firstDayOfWeek > 0) {
				// Counts down so the leading cells run in date order and end with the day before
				// the 1st.
				for(int i = firstDayOfWeek; i > 0; i--) {
					glDay = new GLCalendarDay( firstDay.AddDays( -i ) );
					glDay.Owner = this;
					glDay.IsPreviousMonth = true;
					week.Add( glDay );
					x++;
				}
			}

			GLCalendarDay glCurrent = null;
			// this month
			for(int i = 1; i <= daysOfMonth; i++) {
				glDay = new GLCalendarDay( new DateTime( year, month, i ) );
				glDay.Owner = this;
				week.Add( glDay );
				x++;
				// A row is added to the collection as soon as its seventh cell lands. For a 30-day
				// month starting on Saturday, six leading cells and day 1 close row one, days 2 to
				// 29 fill four more rows, and day 30 opens a sixth row.
				if(x >= 7) {
					x = 0;
					y++;
					Add( week );
					week = new GLCalendarWeek();
				}
				if(i == day) glCurrent = glDay;
			}
			// next month
			firstDay = glDay.Value.Date;
			if(x > 0) {
				for(int i = x; i < 7; i++) {
					glDay = new GLCalendarDay( firstDay.AddDays( i - x + 1 ) );
					glDay.IsNextMonth = true;
					glDay.Owner = this;
					week.Add( glDay );
				}
				if(x < 7) Add( week );
			}

			// The newly built day becomes current, in place of the day of the grid just cleared.
			if(glCurrent != null) {
				// The day was brought into 1..daysOfMonth above, so a cell always matches and
				// every rebuild raises SelectedChanged.
				mCurrent = glCurrent;
				OnSelectedChanged( new EventArgs() );
			}

			// mYear and mMonth change only after SelectedChanged has been raised, so a handler of
			// that event still reads the previous month through Year and Month.
			mYear = year;
			mMonth = month;
			OnPropertyChanged( new PropertyChangedEventArgs( "Day" ) );
			OnPropertyChanged( new PropertyChangedEventArgs( "Month" ) );
			OnPropertyChanged( new PropertyChangedEventArgs( "Year" ) );
			return true;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Raised synchronously; GLCalendarControl listens to it to refresh CurrentDay.
		/// </summary>
		protected internal virtual void OnSelectedChanged( EventArgs e ) {
			if(SelectedChanged != null)
				SelectedChanged( this, e );
		}
		protected internal virtual void OnCurrentChanged( EventArgs e ) {
			if(CurrentChanged != null)
				CurrentChanged( this, e );
		}
		#endregion
	}
	/// <summary>
	/// One grid row; BuildCalendar fills each row to exactly seven cells, padding included.
	/// </summary>
	public class GLCalendarWeek : ObservableCollection<GLCalendarDay>, INotifyPropertyChanged {
	}
	/// <summary>
	/// A single grid cell: a fixed date, flags for padding cells, and a reference to the calendar
	/// that built it, which IsCurrent uses.
	/// </summary>
	public class GLCalendarDay : INotifyPropertyChanged {
		DateTime mValue = new DateTime( 1, 1, 1 );
		GLCalendar mOwner = null;
		bool mIsPreviousMonth = false;
		bool mIsNextMonth = false;
		/// <summary>
		/// IsEmpty compares by reference, so only this instance is empty, and its Year, Month and
		/// Day read 0 while DayOfWeek reads -1.
		/// </summary>
		public static readonly GLCalendarDay Empty = new GLCalendarDay();

		GLCalendarDay() {
		}
		public GLCalendarDay( DateTime oneDay ) {
			mValue = oneDay;
		}

		public DateTime Value {
			get { return mValue; }
		}

		#region Static Singleton
		static RoutedUICommand mSelect = new RoutedUICommand( "Select", "Select", typeof( GLCalendarDay ) );
		/// <summary>
		/// Select is bound on GLCalendarControl's class, so it runs when an element inside the
		/// control raises it. The binding is registered the first time GLCalendarDay is used.
		/// </summary>
		static GLCalendarDay() {
			CommandManager.RegisterClassCommandBinding( typeof( GLCalendarControl ),
			new CommandBinding( Select,
				new ExecutedRoutedEventHandler( OnSelect ) ) );
		}
		public static RoutedUICommand Select { get { return mSelect; } }
		/// <summary>
		/// Class binding on the control the day buttons sit in: the day is the data of the element
		/// that sent the command.
		/// </summary>
		private static void OnSelect( object sender, ExecutedRoutedEventArgs e ) {
			Console.WriteLine("====");
			FrameworkElement source = e.OriginalSource as FrameworkElement;
			GLCalendarDay current = source == null ? null : source.DataContext as GLCalendarDay;
			if(current == null) return;
			// Going through IsCurrent rather than Owner.Current also raises IsCurrent on the new
			// and old cells.
			current.IsCurrent = true;
		}
		#endregion

		public int DayOfWeek {
			// Sunday is 0, which matches the cell's column in the grid.
			get { return IsEmpty ? -1 : (int)mValue.DayOfWeek; }
		}
		public int Year {
			get { return IsEmpty ? 0 : mValue.Year; }
		}
		public int Month {
			get { return IsEmpty ? 0 : mValue.Month; }
		}
		public int Day {
			get { return IsEmpty ? 0 : mValue.Day; }
		}
		public bool IsEmpty {
			get { return this == Empty; }
		}
		public bool IsToday {
			get { return mValue.Date == DateTime.Now.Date; }
		}
		/// <summary>
		/// Gives the 1-based row of this date in its own month's Sunday-first grid: the 10th of a
		/// month starting on Wednesday (3) gives ceil(13 / 7) = 2. For a padding cell the count is
		/// taken in that cell's month, not the shown one.
		/// </summary>
		public int WeekOfMonth {
			get {
				DateTime firstDay = new DateTime( mValue.Year, mValue.Month, 1 );
				int firstDayOfWeek = (int)firstDay.DayOfWeek;

				return (int)Math.Ceiling( ( mValue.Day + firstDayOfWeek ) / 7f );
			}
		}
		/// <summary>
		/// Reads true only for the exact cell object the owner holds, so a different GLCalendarDay
		/// with the same date reads false.
		/// </summary>
		public bool IsCurrent {
			get {
				return mOwner != null &&
					mOwner.Current == this;
			}
			set {
				// Setting false is ignored, and a cell with no owner, such as Empty, cannot become
				// current.
				if(mOwner == null) return;
				if(mOwner.Current == this) return;
				if(value) {
					GLCalendarDay oldCurrent = mOwner.Current;
					mOwner.Current = this;
					OnPropertyChanged( "IsCurrent" );
					if(oldCurrent != null)
						oldCurrent.OnPropertyChanged( "IsCurrent" );
				}
			}
		}
		/// <summary>
		/// Assigned by BuildCalendar to every cell it creates.
		/// </summary>
		public GLCalendar Owner {
			get { return mOwner; }
			internal set { mOwner = value; }
		}
		public bool IsPreviousMonth {
			get { return mIsPreviousMonth; }
			internal set { mIsPreviousMonth = value; }
		}

		public bool IsNextMonth {
			get { return mIsNextMonth; }
			internal set { mIsNextMonth = value; }
		}
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Public so that GLCalendar can notify bindings on a cell, such as IsCurrent after the
		/// selection moves.
		/// </summary>
		public void OnPropertyChanged( string propertyName ) {
			PropertyChangedEventArgs e = new PropertyChangedEventArgs( propertyName );
			OnPropertyChanged( e );
		}
		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e ) {
			if(PropertyChanged != null)
				PropertyChanged( this, e );
		}

		#endregion
	}

	/// <summary>
	/// Templated control whose default style key is its own type. It exposes the calendar as Items
	/// and the selected date as the read-only CurrentDay.
	/// </summary>
	public class GLCalendarControl : Control{
		static string _testStr = "";
		#region Dependency Properties
		/// <summary>
		/// The metadata default is one GLCalendar shared by all controls and never passes through
		/// OnItemsChanged, which is why the constructor gives each control its own calendar.
		/// </summary>
		public static readonly DependencyProperty ItemsProperty =
			DependencyProperty.Register( "Items",
			typeof( GLCalendar ), typeof( GLCalendarControl ), new UIPropertyMetadata( new GLCalendar( DateTime.Now ), new PropertyChangedCallback( OnItemsChanged ) ) );

		public static readonly DependencyProperty ChangeableProperty =
			DependencyProperty.Register( "Changeable",
			typeof( bool ), typeof( GLCalendarControl ), new FrameworkPropertyMetadata( true ) );

		public static readonly DependencyProperty ShowHeaderProperty =
			DependencyProperty.Register( "ShowHeader",
			typeof( bool ), typeof( GLCalendarControl ), new FrameworkPropertyMetadata( true ) );

		public static readonly DependencyProperty ShowWeekTitleProperty =
			DependencyProperty.Register( "ShowWeekTitle", typeof( bool ), typeof( GLCalendarControl ), new FrameworkPropertyMetadata( true ) );

		/// <summary>
		/// The key is public, so any code holding it can write CurrentDay; the control writes it in
		/// Items_SelectedChanged.
		/// </summary>
		public static readonly DependencyPropertyKey CurrentDayPropertyKey =
				DependencyProperty.RegisterReadOnly( "CurrentDay",
				typeof( DateTime ), typeof( GLCalendarControl ),
				new FrameworkPropertyMetadata( DateTime.Now.Date ) );

		public static readonly DependencyProperty CurrentDayProperty = CurrentDayPropertyKey.DependencyProperty;

		/// <summary>
		/// Bubbles, so ancestors of the control can react to a date change.
		/// </summary>
		public static readonly RoutedEvent SelectedChangedEvent =
			EventManager.RegisterRoutedEvent( "SelectedChanged",
			RoutingStrategy.Bubble, typeof( RoutedEventHandler ),
			typeof( GLCalendarControl ) );
		#endregion

		#region static constructions
		/// <summary>
		/// The class bindings make the five navigation commands work on every instance, and the
		/// sender passed to each handler is the control the command reached.
		/// </summary>
		static GLCalendarControl() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata( typeof( GLCalendarControl ),
			new FrameworkPropertyMetadata( typeof( GLCalendarControl ) ) );
			// command
			CommandManager.RegisterClassCommandBinding( typeof( GLCalendarControl ),
			new CommandBinding( PreviousYear,
			new ExecutedRoutedEventHandler( OnPreviousYear ) ) );

			CommandManager.RegisterClassCommandBinding( typeof( GLCalendarControl ),
			new CommandBinding( PreviousMonth,
			new ExecutedRoutedEventHandler( OnPreviousMonth ) ) );

			CommandManager.RegisterClassCommandBinding( typeof( GLCalendarControl ),
			new CommandBinding( NextYear,
			new ExecutedRoutedEventHandler( OnNextYear ) ) );

			CommandManager.RegisterClassCommandBinding( typeof( GLCalendarControl ),
			new CommandBinding( NextMonth,
			new ExecutedRoutedEventHandler( OnNextMonth ) ) );

			CommandManager.RegisterClassCommandBinding( typeof( GLCalendarControl ),
			new CommandBinding( Today,
			new ExecutedRoutedEventHandler( OnToday ) ) );
		}

		#region save
		public static void TestParamsSend(string param)
		{
			_testStr = param;
		}
		void TestSetV() {
			DateTime testDate = DateTime.Now;
			SetValue( CurrentDayPropertyKey, testDate );
		}

		#endregion save
		#endregion static constructions

		public GLCalendarControl() {
			// OnItemsChanged wires this calendar, and any assigned later through Items, to
			// CurrentDay and SelectedChanged.
			SetValue( ItemsProperty, new GLCalendar( DateTime.Now ) );
		}

		#region Public Properties
		/// <summary>
		/// Moves the SelectedChanged subscription from the old calendar to the new one, then syncs
		/// at once so CurrentDay and the routed event reflect the new calendar's selected day
		/// without waiting for a change.
		/// </summary>
		static void OnItemsChanged( DependencyObject d, DependencyPropertyChangedEventArgs e ) {
			GLCalendarControl control = (GLCalendarControl)d;
			if(e.OldValue != null)
				((GLCalendar)e.OldValue).SelectedChanged -= control.Items_SelectedChanged;
			if(e.NewValue != null)
				((GLCalendar)e.NewValue).SelectedChanged += control.Items_SelectedChanged;
			control.Items_SelectedChanged( control, EventArgs.Empty );
		}
		public GLCalendar Items {
			get { return (GLCalendar)GetValue( ItemsProperty ); }
			set {
				SetValue( ItemsProperty, value );
			}
		}
		public bool Changeable {
			get { return (bool)GetValue( ChangeableProperty ); }
			set { SetValue( ChangeableProperty, value ); }
		}
		public bool ShowHeader {
			get { return (bool)GetValue( ShowHeaderProperty ); }
			set { SetValue( ShowHeaderProperty, value ); }
		}
		public bool ShowWeekTitle {
			get { return (bool)GetValue( ShowWeekTitleProperty ); }
			set { SetValue( ShowWeekTitleProperty, value ); }
		}
		public DateTime CurrentDay {
			get { return (DateTime)GetValue( CurrentDayProperty ); }
		}
		public event RoutedEventHandler SelectedChanged {
			add { AddHandler( SelectedChangedEvent, value ); }
			remove { RemoveHandler( SelectedChangedEvent, value ); }
		}
		void RaiseSelectedChangedEvent() {
			RoutedEventArgs args = new RoutedEventArgs( SelectedChangedEvent, this );
			RaiseEvent( args );
		}
		#endregion

		#region Commands
		static RoutedUICommand mPreviousYear = new RoutedUICommand( "PreviousYear", "PreviousYear", typeof( GLCalendarControl ) );
		public static RoutedUICommand PreviousYear { get { return mPreviousYear; } }
		/// <summary>
		/// Command handlers only call into Items; the SelectedChanged that results is what updates
		/// CurrentDay.
		/// </summary>
		private static void OnPreviousYear( object sender, ExecutedRoutedEventArgs e ) {
			GLCalendarControl control = sender as GLCalendarControl;
			if(control == null) return;
			control.Items.PreviousYear();
		}

		static RoutedUICommand mNextYear = new RoutedUICommand( "NextYear", "NextYear", typeof( GLCalendarControl ) );
		public static RoutedUICommand NextYear { get { return mNextYear; } }
		private static void OnNextYear( object sender, ExecutedRoutedEventArgs e ) {
			GLCalendarControl control = sender as GLCalendarControl;
			if(control == null) return;
			control.Items.NextYear();
		}

		static RoutedUICommand mPreviousMonth = new RoutedUICommand( "PreviousMonth", "PreviousMonth", typeof( GLCalendarControl ) );
		public static RoutedUICommand PreviousMonth { get { return mPreviousMonth; } }
		private static void OnPreviousMonth( object sender, ExecutedRoutedEventArgs e ) {
			GLCalendarControl control = sender as GLCalendarControl;
			if(control == null) return;
			control.Items.PreviousMonth();
		}

		static RoutedUICommand mNextMonth = new RoutedUICommand( "NextMonth", "NextMonth", typeof( GLCalendarControl ) );
		public static RoutedUICommand NextMonth { get { return mNextMonth; } }
		private static void OnNextMonth( object sender, ExecutedRoutedEventArgs e ) {
			GLCalendarControl control = sender as GLCalendarControl;
			if(control == null) return;
			control.Items.NextMonth();
		}

		static RoutedUICommand mToday = new RoutedUICommand( "Today", "Today", typeof( GLCalendarControl ) );
		public static RoutedUICommand Today { get { return mToday; } }
		private static void OnToday( object sender, ExecutedRoutedEventArgs e ) {

			GLCalendarControl control = sender as GLCalendarControl;
		
			if(control == null) return;

			control.Items.Today();

			// By the time Today returns, CurrentDay has been updated through SelectedChanged, or
			// it already held today because today was selected.
			DateTime today = control.CurrentDay.Date;
						
			List<RadioButton> rbList = new List<RadioButton>();

			// Walks the control's visual tree and gives focus to the first RadioButton whose data
			// is today's cell.
			control.FindRadioButton(control,rbList);

			foreach(RadioButton rb in rbList)
			{
				GLCalendarDay d = rb.DataContext as GLCalendarDay;

				if(d != null && d.Value.Date == today.Date )
				{
					rb.Focus();
					break;
				}
			}
		}

		/// <summary>
		/// Depth-first. Only elements whose type is exactly RadioButton are collected; an element
		/// of a derived type is searched through instead, and the children of a collected
		/// RadioButton are not searched.
		/// </summary>
		private void FindRadioButton(DependencyObject parent,List<RadioButton> rbList)
		{
			int children = VisualTreeHelper.GetChildrenCount(parent);

			for(int i = 0; i < children; i++)
			{
				DependencyObject parentInner = VisualTreeHelper.GetChild(parent, i);

				if(parentInner.GetType() == typeof(RadioButton))
				{
					RadioButton rb = parentInner as RadioButton;

					if(rb!=null)
						rbList.Add(rb);
				}
				else
				{
					this.FindRadioButton(parentInner,rbList);
				}
			}
		}

		#endregion
		/// <summary>
		/// Forwards to the calendar; CurrentDay follows through SelectedChanged if the selection
		/// changes.
		/// </summary>
		public void SetValue(DateTime date) {
			this.Items.SetValue( date );
		}
		/// <summary>
		/// A null or Empty selection leaves CurrentDay unchanged and raises nothing.
		/// </summary>
		void Items_SelectedChanged( object sender, EventArgs e ) {
			if(Items.Current == null || Items.Current == GLCalendarDay.Empty) return;
			DateTime date = Items.Current.Value;
			SetValue( CurrentDayPropertyKey, date );
			RaiseSelectedChangedEvent();
		}
	}
}
