/*
 * Acts as the remote-callable playout service and as the bridge for commands dispatched by the
 * application. RaiseCommandReceived passes a command to the handler attached to CommandReceived,
 * turning a missing handler or an exception into a text reply. ExecuteCommand parses commands made
 * of a five-character prefix plus an integer tile ID, such as "PLAY:12", and acts on the tile with
 * that ID through MainWindow.
 */
using DevExpress.XtraEditors;
using System;
using System.Threading.Tasks;
using Zyan.Communication;

namespace VelriFen.RemoteControl
{
  public class VelriFenPlayoutService : IVelriFenPlayoutService
  {
    public event Func<string, string> CommandReceived;

    public VelriFenPlayoutService()
    {

    }

    internal string RaiseCommandReceived(string command)
    {
      string ret;
      // If several handlers are attached, the reply is the return value of the last one invoked.
      if (CommandReceived != null)
      {
        try
        {
          ret = CommandReceived(command);
        }
        catch (Exception ex)
        {
          ret = "Error: " + ex.Message;
        }
      }
      else
        ret = "CommandReceived handler not set";

      return ret;
    }

    public string ExecuteCommand(string command)
    {
      // Replies are plain strings. Input shorter than the five-character prefix is rejected before
      // Substring could throw.
      if (string.IsNullOrEmpty(command) || command.Length < 5)
      {
        return "invalid Command";
      }

      string ret;
      try
      {
        // Example: "SEND:7" splits into "SEND:" and "7". "PLAY:" alone leaves an empty argument,
        // which fails TryParse and returns "Index not found".
        string commandPart = command.Substring(0, 5);
        string commandArgs = command.Substring(5);

        switch (commandPart)
        {
          case "PLAY:":
            {

              int index = -1;
              if (int.TryParse(commandArgs, out index))
              {
                TileItem item = ld.AppCore.MainWindow.GetTileItemByID(index);
                if (item != null)
                {
                  // Result blocks this call until the asynchronous play finishes, so the reply
                  // reflects its outcome.
                  if (Play(item).Result == false)
                  {
                    ret = "could not play Command";
                  }
                  else
                  {
                    ret = "Ok";
                  }
                }
                else
                {
                  ret = "Index not found";
                }
              }
              else
              {
                ret = "Index not found";
              }
            }
            break;
          case "SEND:":
            {

              int index = -1;
              if (int.TryParse(commandArgs, out index))
              {
                TileItem item = ld.AppCore.MainWindow.GetTileItemByID(index);
                if (item != null)
                {
                  // The tile's Tag must hold a TileItemConfig, which is then passed to
                  // SetMixInIntro.
                  TileItemConfig tileConfig = item.Tag as TileItemConfig;
                  if (tileConfig != null)
                  {
                    ld.AppCore.MainWindow.SetMixInIntro(tileConfig);
                    ret = "Ok";
                  }
                  else
                  {
                    ret = "TileConfig not found";
                  }
                }
                else
                {
                  ret = "Index not found";
                }
              }
              else
              {
                ret = "Index not found";
              }
            }
            break;
          default:
            // An unrecognised prefix is answered with "Ok" and nothing is done.
            ret = "Ok";
            break;
        }

      }
      catch (Exception ex)
      {
        ret = "Error: " + ex.Message;
      }

      return ret;

    }

    private async Task<bool> Play(TileItem item)
    {
      return await ld.AppCore.MainWindow.ManagedTileItemPlay(item);
    }

    public void RaiseEvent(string name)
    {
      try
      {
        if (name == "hallo")
        {
        }
      }
      catch { }
    }
  }
}
