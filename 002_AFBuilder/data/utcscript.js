// Shows the note times of the annotated flight page shifted from UTC by the chosen hours.
var utcTimes = null;

function setUtc(offset) {
  var links = document.getElementsByTagName('a');
  if (utcTimes == null) {
    utcTimes = [];
    for (var i = 0; i < links.length; i++) utcTimes[i] = links[i].innerHTML;
  }
  var h = parseInt(offset, 10);
  for (var i = 0; i < links.length; i++) {
    if (!links[i].name) continue;
    links[i].innerHTML = utcTimes[i].replace(/(\d\d):(\d\d)/g, function (m, hh, mm) {
      var n = ((parseInt(hh, 10) + h) % 24 + 24) % 24;
      return (n < 10 ? '0' : '') + n + ':' + mm;
    });
  }
}

function initUtc(offset) {
  var select = document.forms['UTC'] ? document.forms['UTC'].Time : null;
  if (select) select.value = '' + offset;
  setUtc(offset);
}
