// CheckBoxGridColumn select-all: the header box checks or unchecks every ItemCheck box in its grid.
function SelectAll(headerCheck)
{
	var table = headerCheck;
	while (table && table.tagName != "TABLE") table = table.parentNode;
	if (!table) return true;
	var inputs = table.getElementsByTagName("input");
	for (var i = 0; i < inputs.length; i++)
	{
		var box = inputs[i];
		if (box.type == "checkbox" && box != headerCheck && /ItemCheck$/.test(box.id)) box.checked = headerCheck.checked;
	}
	return true;
}
