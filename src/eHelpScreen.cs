 

public enum eHelpScreen
{
	HELP_CONTROLS = 0,
	HELP_RULES,
	HELP_EQUIPMENTS
}
