namespace System
{
    public static class DateTimeExtension
    {
        /// <summary>
        /// Truncates the specified DateTime by the given TimeSpan resolution.
        /// e.g. TimeSpan.FromSeconds(1) to remove sub-seconds.
        /// </summary>
        public static DateTime Truncate(this DateTime dateTime, TimeSpan timeSpan)
        {
            // A zero resolution would make the modulo below divide by zero.
            if (timeSpan == TimeSpan.Zero) return dateTime;
            if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue) return dateTime; // do not modify "guard" values
            // This always rounds down: at one second, 10:15:30.750 becomes 10:15:30.000.
            return dateTime.AddTicks(-(dateTime.Ticks % timeSpan.Ticks));
        }
    }
}
