// Stand-in for the game's server: the gem duplicates, in PROTOCOL.md's terms (POST /pvz/amf/, AMF0 replies):
//
// | Target                 | Params                              | Reply                                                        |
// |------------------------|-------------------------------------|--------------------------------------------------------------|
// | api.stone.getChapInfo  | []                                  | {grid, count (times left today), chaps: [{id, name}]}        |
// | api.stone.getCaveInfo  | [N chapterId]                       | {caves: [{cave_id, name, status, open_cave_grid, money}]}    |
// | api.stone.challenge    | [N caveId, [N plantId...], N star]  | win {awards_key} (then api.reward.lottery); loss or refusal  |
// |                        |                                     | {awards_key: "", description}                                |
//
// A cave of status 1 or 2 can be fought (the dialog offers those); a challenge costs a time and hp, and the
// star multiplies the cave's hp and attack.
using System.Linq;

namespace GameServer
{
    public partial class Server
    {
        private object Stone(Account a, string target, object[] args)
        {
            int id = N(args, 0);
            switch (target)
            {
                case "api.stone.getChapInfo":
                    return O("grid", 4, "count", a.StoneTimes, "chaps", World.Chaps.Select(c => (object)O("id", c.Id, "name", c.Name)).ToArray());
                case "api.stone.getCaveInfo":
                    return O("caves", World.Stones.Where(c => c.Group == id).Select(c => (object)O("cave_id", c.Id, "name", c.Name, "status", c.Status, "open_cave_grid", 4, "money", c.Money)).ToArray());
                case "api.stone.challenge":
                    Foe cave = World.Stones.FirstOrDefault(c => c.Id == id);
                    if (cave == null || (cave.Status != 1 && cave.Status != 2) || a.StoneTimes <= 0) return O("awards_key", "", "description", "挑战次数不足");
                    a.StoneTimes--;
                    int star = System.Math.Max(1, N(args, 2));
                    return Win(a, Fight(Team(a, args.Length > 1 ? args[1] : null), cave.Hp * star, cave.Attack * star), cave.Loot);
            }
            return null;
        }
    }
}
