// The start: boots the stand-in phone with the app, starts the app's launcher activity (or the
// activity named on the command line) as the phone's launcher would, prints what is on screen and
// exits. It does the phone's part and nothing of the app's.
using Android.Host;

Phone.Boot(typeof(SytaNia.Resource).Assembly);
Console.WriteLine("Device folder: " + Phone.DeviceFolder);

if (args.Length > 0)
{
    Phone.Start(args[0]);
}
else
{
    Phone.Launch();
}

Console.WriteLine(Phone.Screen());
