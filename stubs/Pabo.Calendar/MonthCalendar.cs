// Stand-in for the third-party Pabo.Calendar MonthCalendar control ("CalendarDLL"), which no package
// registry serves. It holds only the members that TrackManage's FrmMC uses: it paints the active month
// with the DateItems of Dates, moves to the previous / next month from the arrows of its header, and
// raises DayClick (the day as yyyy/MM/dd) for a clicked day between MinDate and MaxDate.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Pabo.Calendar
{
    public enum mcTextAlign { Left, Center, Right }

    public enum mcSelectionMode { None, One }

    public delegate void DayClickEventHandler(object sender, DayClickEventArgs e);

    public class DayClickEventArgs : EventArgs
    {
        public DayClickEventArgs(string date) { Date = date; }

        // yyyy/MM/dd
        public string Date { get; private set; }
    }

    public class DateItem
    {
        public DateTime Date { get; set; }
        public Color BackColor1 { get; set; }
        public Color DateColor { get; set; }
        public string Text { get; set; }
        public Color TextColor { get; set; }
    }

    public class ActiveMonth
    {
        public int Month { get; set; }
        public int Year { get; set; }
    }

    // style of one part: header, footer, weekdays, week numbers
    public class PartStyle
    {
        public Color BackColor1 { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public mcTextAlign Align { get; set; }
    }

    public class DayColors
    {
        public Color BackColor { get; set; }
        public Color Border { get; set; }
    }

    public class MonthColors
    {
        public DayColors Focus { get; private set; }
        public DayColors Selected { get; private set; }
        public MonthColors() { Focus = new DayColors(); Selected = new DayColors(); }
    }

    public class MonthStyle
    {
        public Image BackgroundImage { get; set; }
        public MonthColors Colors { get; private set; }
        public Font DateFont { get; set; }
        public Font TextFont { get; set; }
        public MonthStyle() { Colors = new MonthColors(); }
    }

    public class MonthCalendar : Control
    {
        private const int WEEKNUMBER_WIDTH = 28;
        private DateTime? selectedDay = null;
        private DateTime? focusDay = null;

        public MonthCalendar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            ActiveMonth = new ActiveMonth { Month = DateTime.Today.Month, Year = DateTime.Today.Year };
            Header = new PartStyle { BackColor1 = SystemColors.ActiveCaption, Font = Font, TextColor = Color.White, Align = mcTextAlign.Center };
            Footer = new PartStyle { Font = Font, TextColor = Color.Black, Align = mcTextAlign.Center };
            Weekdays = new PartStyle { Font = Font, TextColor = Color.Black, Align = mcTextAlign.Center };
            Weeknumbers = new PartStyle { Font = Font, TextColor = Color.Black, Align = mcTextAlign.Center };
            Month = new MonthStyle { DateFont = Font, TextFont = Font };
            Dates = new List<DateItem>();
            Culture = CultureInfo.CurrentCulture;
            MinDate = DateTime.MinValue;
            MaxDate = DateTime.MaxValue;
            BorderColor = Color.Black;
            TodayColor = Color.Red;
            SelectionMode = mcSelectionMode.One;
            BackColor = Color.White;
        }

        public event DayClickEventHandler DayClick;

        public ActiveMonth ActiveMonth { get; private set; }
        public PartStyle Header { get; private set; }
        public PartStyle Footer { get; private set; }
        public PartStyle Weekdays { get; private set; }
        public PartStyle Weeknumbers { get; private set; }
        public MonthStyle Month { get; private set; }
        public List<DateItem> Dates { get; private set; }
        public CultureInfo Culture { get; set; }
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }
        public Color BorderColor { get; set; }
        public ButtonBorderStyle BorderStyle { get; set; }
        public ImageList ImageList { get; set; }
        public mcSelectionMode SelectionMode { get; set; }
        public Color TodayColor { get; set; }

        #region layout
        private int HeaderHeight { get { return Header.Font.Height + 10; } }
        private int WeekdaysHeight { get { return Weekdays.Font.Height + 6; } }
        private int FooterHeight { get { return Footer.Font.Height + 8; } }

        private Rectangle GridBounds
        {
            get
            {
                int top = HeaderHeight + WeekdaysHeight;
                return new Rectangle(WEEKNUMBER_WIDTH, top, Math.Max(7, Width - WEEKNUMBER_WIDTH), Math.Max(6, Height - top - FooterHeight));
            }
        }

        private DateTime FirstGridDay
        {
            get
            {
                DateTime first = new DateTime(ActiveMonth.Year, ActiveMonth.Month, 1);
                int offset = ((int)first.DayOfWeek - (int)Culture.DateTimeFormat.FirstDayOfWeek + 7) % 7;
                return first.AddDays(-offset);
            }
        }

        private Rectangle CellBounds(int row, int col)
        {
            Rectangle grid = GridBounds;
            int x0 = grid.Left + grid.Width * col / 7, x1 = grid.Left + grid.Width * (col + 1) / 7;
            int y0 = grid.Top + grid.Height * row / 6, y1 = grid.Top + grid.Height * (row + 1) / 6;
            return new Rectangle(x0, y0, x1 - x0, y1 - y0);
        }

        private DateTime? DayAt(Point p)
        {
            Rectangle grid = GridBounds;
            if (!grid.Contains(p))
                return null;
            int col = (p.X - grid.Left) * 7 / grid.Width;
            int row = (p.Y - grid.Top) * 6 / grid.Height;
            return FirstGridDay.AddDays(row * 7 + col);
        }

        private DateItem ItemOf(DateTime day)
        {
            return Dates.FindLast(item => item.Date.Date == day);
        }
        #endregion

        #region paint
        private void DrawText(Graphics g, string text, Font font, Color color, Rectangle bounds, mcTextAlign align)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                | (align == mcTextAlign.Left ? TextFormatFlags.Left : align == mcTextAlign.Right ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter);
            TextRenderer.DrawText(g, text, font, bounds, color, flags);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (Month.BackgroundImage != null)
                g.DrawImage(Month.BackgroundImage, ClientRectangle);

            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            using (Brush brush = new SolidBrush(Header.BackColor1))
                g.FillRectangle(brush, header);
            DrawText(g, "<", Header.Font, Header.TextColor, new Rectangle(0, 0, HeaderHeight, HeaderHeight), mcTextAlign.Center);
            DrawText(g, ">", Header.Font, Header.TextColor, new Rectangle(Width - HeaderHeight, 0, HeaderHeight, HeaderHeight), mcTextAlign.Center);
            DrawText(g, new DateTime(ActiveMonth.Year, ActiveMonth.Month, 1).ToString("MMMM yyyy", Culture), Header.Font, Header.TextColor, header, Header.Align);

            Rectangle grid = GridBounds;
            for (int col = 0; col < 7; col++)
            {
                Rectangle cell = CellBounds(0, col);
                string name = Culture.DateTimeFormat.AbbreviatedDayNames[((int)Culture.DateTimeFormat.FirstDayOfWeek + col) % 7];
                DrawText(g, name, Weekdays.Font, Weekdays.TextColor, new Rectangle(cell.X, HeaderHeight, cell.Width, WeekdaysHeight), Weekdays.Align);
            }

            DateTime day = FirstGridDay;
            for (int row = 0; row < 6; row++)
            {
                Rectangle rowCell = CellBounds(row, 0);
                int week = Culture.Calendar.GetWeekOfYear(day, Culture.DateTimeFormat.CalendarWeekRule, Culture.DateTimeFormat.FirstDayOfWeek);
                DrawText(g, week.ToString(), Weeknumbers.Font, Weeknumbers.TextColor, new Rectangle(0, rowCell.Y, WEEKNUMBER_WIDTH, rowCell.Height), Weeknumbers.Align);
                for (int col = 0; col < 7; col++, day = day.AddDays(1))
                    PaintDay(g, day, CellBounds(row, col));
            }

            DrawText(g, "Today: " + DateTime.Today.ToString("d", Culture), Footer.Font, Footer.TextColor,
                new Rectangle(4, Height - FooterHeight, Width - 8, FooterHeight), Footer.Align);
            ControlPaint.DrawBorder(g, ClientRectangle, BorderColor, BorderStyle);
        }

        private void PaintDay(Graphics g, DateTime day, Rectangle cell)
        {
            DateItem item = ItemOf(day);
            bool inMonth = day.Month == ActiveMonth.Month;
            DayColors mark = day == selectedDay ? Month.Colors.Selected : day == focusDay ? Month.Colors.Focus : null;
            Color back = mark != null && day == selectedDay ? mark.BackColor : item != null ? item.BackColor1 : Color.Empty;
            if (!back.IsEmpty)
                using (Brush brush = new SolidBrush(back))
                    g.FillRectangle(brush, cell);
            if (mark != null)
                using (Pen pen = new Pen(mark.Border))
                    g.DrawRectangle(pen, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);

            Color dateColor = !inMonth ? SystemColors.GrayText : item != null && !item.DateColor.IsEmpty ? item.DateColor
                : day == DateTime.Today ? TodayColor : ForeColor;
            int half = Math.Max(Month.DateFont.Height + 2, cell.Height / 2);
            DrawText(g, day.Day.ToString(), Month.DateFont, dateColor, new Rectangle(cell.X, cell.Y, cell.Width, half), mcTextAlign.Center);
            if (item != null && !string.IsNullOrEmpty(item.Text))
                DrawText(g, item.Text, Month.TextFont, item.TextColor, new Rectangle(cell.X, cell.Y + half, cell.Width, cell.Height - half), mcTextAlign.Center);
        }
        #endregion

        #region mouse
        private void MoveMonth(int months)
        {
            DateTime first = new DateTime(ActiveMonth.Year, ActiveMonth.Month, 1).AddMonths(months);
            ActiveMonth.Year = first.Year;
            ActiveMonth.Month = first.Month;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            DateTime? day = DayAt(e.Location);
            if (day != focusDay)
            {
                focusDay = day;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight)
            {
                if (e.X < HeaderHeight)
                    MoveMonth(-1);
                else if (e.X >= Width - HeaderHeight)
                    MoveMonth(1);
                return;
            }
            DateTime? day = DayAt(e.Location);
            if (day == null || day < MinDate.Date || day > MaxDate.Date)
                return;
            if (SelectionMode != mcSelectionMode.None)
                selectedDay = day;
            Invalidate();
            if (DayClick != null)
                DayClick(this, new DayClickEventArgs(day.Value.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture)));
        }
        #endregion
    }
}
