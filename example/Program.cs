// Runs the game from standard input, a line a frame, and prints what the screen shows after each
// frame (see Game.step). The argument "android" runs it as on a phone.
Game game = new Game(System.Array.IndexOf(args, "android") >= 0);
string line;
while ((line = System.Console.ReadLine()) != null)
	System.Console.WriteLine(game.step(line));
