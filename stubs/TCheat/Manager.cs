// Stand-in for the T.Cheat library's T.Cheat.Manager namespace. Two files import it; nothing in
// it is used.
namespace T.Cheat.Manager
{
}
