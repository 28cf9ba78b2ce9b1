// Runs the app as Unity would on a device, with the screen as text: see the README for what a person types.
using System;
using System.Collections.Concurrent;
using System.Threading;

public static class Program
{
    /// <summary>
    /// Main loads the session, taking the first argument as a deep link, then loops forever on one
    /// thread: it runs a frame, prints the view when the app itself has changed it, and then
    /// carries out at most one typed command per pass.
    /// </summary>
    public static void Main(string[] args)
    {
        var session = new HostSession();
        session.Load(args.Length > 0 ? args[0] : null);

        // Console.ReadLine blocks, so it runs on a background thread that feeds this queue and the
        // frame loop keeps running while nobody types. When input ends, "quit" is queued so the
        // loop stops.
        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line.Trim());
            commands.Add("quit");
        }) { IsBackground = true }.Start();

        // The dialog or screen that was last printed. Comparing by reference prints a view once
        // when the app opens it by itself, for example after a reply arrives, and does not print
        // it again on every frame.
        object shown = null;
        while (true)
        {
            session.Frame();
            // An open dialog counts before the screen beneath it.
            object now = (object)session.CurrentDialog ?? session.CurrentScreen;
            if (!ReferenceEquals(now, shown) && now != null)
            {
                shown = now;
                // Lets 0.3 s of frames pass before printing, so the newly opened view has had
                // frames to run first.
                session.Run(0.3f);
                Console.Write(session.Render());
            }
            // TryTake does not wait, so the loop keeps running frames while the queue is empty.
            if (!commands.TryTake(out string command)) continue;
            if (command == "quit") break;
            if (command == "") continue;
            Do(session, command);
            session.Run(0.5f);
            // Marks the view the command led to as already shown, so the next pass does not print
            // it a second time.
            shown = (object)session.CurrentDialog ?? session.CurrentScreen;
            Console.Write(session.Render());
        }
    }

    static void Do(HostSession session, string command)
    {
        // Splits at the first space only. For "3 some words", the first word is "3" and "some
        // words" stays whole as the text.
        string[] words = command.Split(' ', 2);
        // The first branch that matches wins. A number taps that control and passes the rest as
        // text. When Tap returns false, as it does for a number with no control, the help line is
        // printed. "wait" parses its seconds with the invariant culture, so "2.5" works on any
        // locale.
        if (words[0] == "back") session.Back();
        else if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds)) session.Run(seconds);
        else if (words[0] == "link" && words.Length > 1) session.Deeplinks.onDeeplink(words[1]);
        else if (words[0] == "notify" && words.Length > 1)
        {
            // A push notification about a player, tapped, as the device hands it to the plug-in.
            var data = new System.Collections.Generic.Dictionary<string, string> { ["playerId"] = words[1] };
            // Only the playerId entry and id 1 are filled in. SimulateClick gives the app the
            // notification as if it had been tapped.
            UTNotifications.Manager.Instance.SimulateClick(new UTNotifications.ReceivedNotification { id = 1, userData = data });
        }
        else if (int.TryParse(words[0], out int n) && session.Tap(n, words.Length > 1 ? words[1] : null)) { }
        else Console.WriteLine("? type N, N text, back, wait S, link URL, notify PLAYER_ID or quit");
    }
}
