/*
 * Fills the label with fixed text each time the panel is enabled.
 */
using UnityEngine;

public class SystemNoticeView : MonoBehaviour
{

    public UILabel lable;

    private void OnEnable()
    {
        SetText();
    }

    private void Update()
    {

    }

    private void SetText()
    {
        // The bracketed hex codes are NGUI color tags, and [-] ends each colored run.
        lable.text = "[00ff00]New Label[-]\r\n" +
            "sdasdadadadsadasdaaaaaaaaaaaaaaaaasadsadadasdawweweww\r\n" +
        "[eeff00]sdssdssd[-]\r\n" +
        "[ff0000]sdfsffsssssssssssssssssssssdfsdfsdfsfsdffsdfsdfsfsdfsdfsfsdfs\r\n" +
        "[334455]sdsdddvfdsbdbsdfsbsdfshjkksadnfvnlaskjdlfvaskdjfovksadvksnakdvnknadkvnkandkvnkjasdkvnkandsvknkasndvknkandvknaskdnvknakdnvknsakdvnkasndkvnkandskvnksndvnksdnvknaksnkvdkasnkvksdkvakk";
    }
}
