using System;
using System.Windows;
using System.Data.SQLite;
using System.Timers;
namespace DateTimeHelpers {
/// <summary>
///     Contains usefully helper extention methods for the
///     DateTime class
/// </summary>
public static class DateTimeHelper{
/// <summary>
///     Gets the hours in 12 hour time.
/// </summary>
/// <param name="dtDate">The dt date.</param>
public static int GetHour12(this System.DateTime dtDate){
try{
// Hours 13–23 map to 1–11, for example 15 gives 3. Hour 0 becomes 12, and 12 stays 12.
if (dtDate.Hour == 0){
return 12;
}
if (dtDate.Hour > 12){
return dtDate.Hour - 12;
}
}
catch (Exception){
}
return dtDate.Hour;
}
}
}
